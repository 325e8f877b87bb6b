using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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
        /// Shows the wizard as the task list does: built inside the new data version, first step
        /// active. Returns it.
        /// </summary>
        public static T Show<T>(Func<T> create) where T : IWizard
        {
            T wizard = default(T);
            Controller.ShowWizard(delegate() { wizard = create(); return wizard; });
            return wizard;
        }

        /// <summary>
        /// The active step, cast to the type the test expects.
        /// </summary>
        public static T Step<T>() where T : class, IWizardStep
        {
            return (T)Controller.ActiveStep;
        }

        /// <summary>
        /// The loaded dog of that registered name, or null.
        /// </summary>
        public static Dog FindDog(string registeredName)
        {
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                if (dog.RegisteredName.Value == registeredName)
                {
                    return dog;
                }
            }
            return null;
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
        /// The one preview pane, as the program has; it follows every test's wizards.
        /// </summary>
        public static readonly DalmeTia.KennelKeeper.Client.PreviewControl Preview = new DalmeTia.KennelKeeper.Client.PreviewControl();

        /// <summary>
        /// The part of StartApplication after the settings: its two private fields are set here
        /// since StartApplication itself would go on to read the user's stored data file. The
        /// preview's clicks go to this advisor only, as in the program.
        /// </summary>
        private static void StartController()
        {
            typeof(PreviewController).GetField("_previewDataInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            WizardTrafficAdvisor trafficAdvisor = new WizardTrafficAdvisor();
            SetField("_trafficAdvisor", trafficAdvisor);
            SetField("_wizardController", new WizardController(new BindableStack<IWizard>()));
            trafficAdvisor.RegisterWizardChangeEvents();
            trafficAdvisor.RegisterClickEventsFromPreview();
        }

        private static void SetField(string name, object value)
        {
            typeof(ApplicationController).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }
    }

    /// <summary>
    /// Base of the wizard test classes: a new data file for each test, and the step bodies shown
    /// on forms as the wizard screen shows them.
    /// </summary>
    public abstract class WizardTestBase : IDisposable
    {
        protected readonly string _file = WizardTestSupport.OpenNewDataFile();
        private readonly List<Form> _forms = new List<Form>();

        public void Dispose()
        {
            foreach (Form form in _forms)
            {
                form.Dispose();
            }
            WizardTestSupport.DeleteDataFile(_file);
        }

        protected static WizardController Controller
        {
            get { return WizardTestSupport.Controller; }
        }

        /// <summary>
        /// Builds the active step's body and shows it on a form, as the wizard screen does.
        /// </summary>
        protected WizardBody ShowBody()
        {
            WizardBody body = Controller.ActiveStep.GetWizardBody();
            Form form = new Form();
            body.Dock = DockStyle.Fill;
            form.Controls.Add(body);
            form.Show();
            _forms.Add(form);
            return body;
        }

        /// <summary>
        /// Answers "Yes" on the "Is the dog already in Kennel Keeper?" step and presses Next, to the
        /// list of dogs.
        /// </summary>
        protected static void AnswerTheDogIsAlreadyInKennelKeeper()
        {
            AddChildDogWizardStep question = WizardTestSupport.Step<AddChildDogWizardStep>();
            question.SelectedOption = question.ChooseDogAlreadyInKennelKeeperOption;
            Controller.NextClicked();
        }

        /// <summary>
        /// Answers "Yes" on the "Is the dog already in Kennel Keeper?" step, presses Next and
        /// chooses the dog in the list. The caller finishes the nested wizard.
        /// </summary>
        protected static void ChooseExistingDog<TParent>(Dog dog) where TParent : Entity<TParent>, new()
        {
            AnswerTheDogIsAlreadyInKennelKeeper();
            WizardTestSupport.Step<ChooseChildDogWizardStep<TParent>>().SelectedDog.Value = dog;
        }

        /// <summary>
        /// Presses Next until the active step is a T, as a user steps through a wizard.
        /// </summary>
        protected static T NextTo<T>() where T : class, IWizardStep
        {
            for (int i = 0; i < 40 && !(Controller.ActiveStep is T); i++)
            {
                Controller.NextClicked();
            }
            return WizardTestSupport.Step<T>();
        }

        protected static T Find<T>(Control root, string name) where T : Control
        {
            foreach (Control control in root.Controls)
            {
                T found = (control is T && (name == null || control.Name == name)) ? (T)control : Find<T>(control, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A mouse click on the control (its OnClick), e.g. a link label of a step.
        /// </summary>
        protected static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
