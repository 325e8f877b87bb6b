using System;
using System.IO;
using System.Reflection;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// Shared set-up for the wizard tests. ApplicationController, DataController and DataStore are
    /// static, so wizard test classes join the "DataStore" collection:
    /// <code>[Collection("DataStore")] public class X : IDisposable</code>
    /// Typical use: _file = WizardTestSupport.OpenNewDataFile(); ... drive
    /// WizardTestSupport.Controller ...; WizardTestSupport.Reopen(_file); read DataStore;
    /// Dispose: WizardTestSupport.DeleteDataFile(_file).
    /// </summary>
    internal static class WizardTestSupport
    {
        /// <summary>
        /// Creates a data file in a new temp folder and loads it the way StartApplication does
        /// (without the stored settings, whose default file would show the data-file wizard):
        /// a WizardController over a new BindableStack, a WizardTrafficAdvisor listening to it,
        /// then ApplicationController.LoadDataFile. The file does not exist beforehand, so tables
        /// and default data are created. Returns the file path.
        /// </summary>
        public static string OpenNewDataFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "kk-wizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "kennel.kkd");
            StartController();
            if (!ApplicationController.LoadDataFile(file))
            {
                throw new InvalidOperationException("LoadDataFile failed for " + file);
            }
            return file;
        }

        /// <summary>
        /// Loads the file again through ApplicationController.LoadDataFile (a new EntityController,
        /// DataStore filled from disk) under a fresh WizardController, to read back what the
        /// wizards committed. Uncommitted changes of the previous controller are not seen.
        /// </summary>
        public static void Reopen(string file)
        {
            StartController();
            if (!ApplicationController.LoadDataFile(file))
            {
                throw new InvalidOperationException("LoadDataFile failed for " + file);
            }
        }

        public static WizardController Controller
        {
            get { return ApplicationController.WizardController; }
        }

        /// <summary>
        /// Shows the wizard as the task list does (a new data version, first step active) and
        /// returns it.
        /// </summary>
        public static T Show<T>(T wizard) where T : IWizard
        {
            Controller.ShowWizard(new ConstructWizard(delegate() { return wizard; }));
            return wizard;
        }

        /// <summary>
        /// The active step, cast to the type the test expects.
        /// </summary>
        public static T Step<T>() where T : class, IWizardStep
        {
            return (T)Controller.ActiveStep;
        }

        public static void DeleteDataFile(string file)
        {
            string folder = Path.GetDirectoryName(file);
            if (Directory.Exists(folder))
            {
                foreach (string f in Directory.GetFiles(folder))
                {
                    File.SetAttributes(f, FileAttributes.Normal);
                }
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The part of StartApplication after the settings: its two private fields are set here
        /// since StartApplication itself would go on to read the user's stored data file.
        /// </summary>
        private static void StartController()
        {
            WizardTrafficAdvisor trafficAdvisor = new WizardTrafficAdvisor();
            SetField("_trafficAdvisor", trafficAdvisor);
            SetField("_wizardController", new WizardController(new BindableStack<IWizard>()));
            trafficAdvisor.RegisterWizardChangeEvents();
        }

        private static void SetField(string name, object value)
        {
            typeof(ApplicationController).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }
    }
}
