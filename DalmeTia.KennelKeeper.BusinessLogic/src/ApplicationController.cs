/*
 * Starts the desktop application and keeps its shared state in static fields. StartApplication
 * migrates user settings, builds the wizard stack, then either opens the remembered data file or
 * shows a wizard to pick one. LoadDataFile opens a data file, loads template plug-in assemblies
 * found beside the executable, loads the data and makes sure each template has a record in the
 * store. LoadDataFile uses the traffic advisor that StartApplication stores, so StartApplication
 * must run first. LoadLicense is called separately and fills the License that other code reads,
 * such as the upload settings step.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Licensing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public static class ApplicationController
    {
        /// <summary>
        /// Backing delegate for ShowTip; it is null while no handler is attached, because
        /// Delegate.Remove returns null once the last handler is removed.
        /// </summary>
        private static EventHandler<ShowTipEventArgs> _showTip;

        public static event EventHandler<ShowTipEventArgs> ShowTip
        {
            add{_showTip = (EventHandler<ShowTipEventArgs>)Delegate.Combine(_showTip, value);}
            remove{ _showTip = (EventHandler<ShowTipEventArgs>)Delegate.Remove(_showTip, value);}
        }

        public static License License { get { return _license; } }
        /// <summary>
        /// Filled by LoadTemplates with one instance for each TemplateAttribute found in each
        /// plug-in assembly.
        /// </summary>
        private static IList<ITemplate> _templates = new List<ITemplate>();
        /// <summary>
        /// Null means there is no usable license: no file was found, or the file named another
        /// product.
        /// </summary>
        private static License _license = null;
        /// <summary>
        /// Searched for first beside the executable, then under the local application data folder.
        /// </summary>
        public static string LicenseFileName = "KennelKeeper.lic";
        private static WizardController _wizardController;
        private static WizardTrafficAdvisor _trafficAdvisor;

        /// <summary>
        /// Only DLLs in the executable's folder whose names start with this prefix are loaded as
        /// templates.
        /// </summary>
        private const string TemplateDllPrefix = "DalmeTia.KennelKeeper.Templates.";
        private const string Product = "Kennel Keeper";

        public static void StartApplication(WizardTrafficAdvisor trafficAdvisor)
        {
            // Upgrade copies the user settings kept by the previous installation; clearing and
            // saving the flag makes this happen once.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            _trafficAdvisor = trafficAdvisor;
            _wizardController = new WizardController(new BindableStack<IWizard>());
            _trafficAdvisor.RegisterWizardChangeEvents();
            // On exit, every loaded template and a fresh NullTemplateHandler get a chance to
            // react.
            Application.ApplicationExit += delegate
            {
                foreach (ITemplate template in _templates)
                {
                    template.NotifyAppExit();
                }
                new NullTemplateHandler().NotifyAppExit();
            };

            // A remembered file that loads opens straight away, and StartupWizard is shown only
            // when no kennel name is stored yet and no wizard is already open; with no remembered
            // file, or a failed load, the user is asked for a data file instead.
            if (!String.IsNullOrEmpty(Properties.Settings.Default.DefaultDataFile) && LoadDataFile(Properties.Settings.Default.DefaultDataFile))
            {
                if (String.IsNullOrEmpty(DataStore.KennelInformation.KennelName.Value) && _wizardController.Wizards.Count == 0)
                {
                    _wizardController.ShowWizard(new ConstructWizard(delegate() { return new StartupWizard(); }));
                }
            }
            else
            {
                _wizardController.ShowWizard(new ConstructWizard(delegate() { return new DataFileWizard(); }));
            }
        }

        public static bool LoadDataFile(string file)
        {
            // Checked before Initialize, so !fileExists later tells LoadTemplates and
            // DataController.Load that this is a new file whose tables and defaults must be
            // created.
            bool fileExists = File.Exists(file);
            DataFileError error = DataController.Initialize(file);
            switch (error)
            {
                case DataFileError.Corrupted:
                    MessageBox.Show("The Kennel Keeper data file (" + file + ") appears to be corrupted.", Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                case DataFileError.AccessDenied:
                    MessageBox.Show("The Kennel Keeper data file (" + file + ") cannot be accessed.", Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                default:
                    // Any error value other than Corrupted or AccessDenied falls through to here as
                    // success.
                    if ((File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        MessageBox.Show("The Kennel Keeper data file (" + file + ") is marked as read-only.", Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The order matters: core stores, then template stores, then the data load,
                    // then template registration, which reads DataStore.Templates and so needs the
                    // loaded data.
                    DataStore.RegisterDataStores(DataController.EntityController);
                    LoadTemplates(!fileExists);
                    DataController.Load(!fileExists);
                    foreach (ITemplate Template in _templates)
                    {
                        RegisterTemplate(Template);
                    }
                    _trafficAdvisor.InitializePreviewControlManager();
                    return true;
            }
        }

        /// <summary>
        /// Matches a loaded template's full type name against the stored ClassName; returns null
        /// when no loaded plug-in provides that class.
        /// </summary>
        public static ITemplate GetTemplateForTemplateData(TemplateData templateData)
        {
            foreach (ITemplate template in _templates)
            {
                if (template.GetType().FullName == templateData.ClassName.Value)
                {
                    return template;
                }
            }
            return null;
        }

        public static WizardController WizardController
        {
            get { return _wizardController; }
        }

        /// <summary>
        /// Raises ShowTip with a null sender, since the class is static.
        /// </summary>
        public static void OnShowTip(Tip tip)
        {
            ShowTipEventArgs eventArgs = new ShowTipEventArgs(tip);
            Utility.FireEvent(_showTip, null, eventArgs);
        }

        /// <summary>
        /// A file beside the executable wins, and a corrupt one there does not fall back to the
        /// second location. After a corrupt file, _license keeps whatever value it already had.
        /// </summary>
        public static void LoadLicense()
        {
            string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + LicenseFileName;
            if (File.Exists(file))
            {
                try
                {
                    _license = LoadLicense(file);
                }
                catch (InvalidLicenseException)
                {
                    MessageBox.Show("The Kennel Keeper license file appears to be corrupted. Please reload the license file or contact DalmeTia support. Kennel Keeper will start in evaluation mode.", Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DalmeTia\\KennelKeeper\\" + LicenseFileName;
                if (File.Exists(file))
                {
                    try
                    {
                        _license = LoadLicense(file);
                    }
                    catch (InvalidLicenseException)
                    {
                        MessageBox.Show("The Kennel Keeper license file appears to be corrupted. Please reload the license file or contact DalmeTia support. Kennel Keeper will start in evaluation mode.", Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    _license = null;
                }
            }
        }

        private static void LoadTemplates(bool createTables)
        {
            // Looks in the folder of the executing assembly's first module.
            string[] Templates = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), TemplateDllPrefix + "*.dll");
            foreach (string Template in Templates)
            {
                Assembly a = Assembly.LoadFile(Template);
                Object[] TemplateAttributes = a.GetCustomAttributes(typeof(TemplateAttribute), true);
                foreach (TemplateAttribute TemplateAttribute in TemplateAttributes)
                {
                    // The attribute's Type needs a public parameterless constructor and must
                    // implement ITemplate, or the creation or the cast throws.
                    ITemplate templ = (ITemplate)Activator.CreateInstance(TemplateAttribute.Type);
                    _templates.Add(templ);
                    templ.RegisterDataStores(DataController.EntityController);
                }
            }
        }

        /// <summary>
        /// A known template only gets its stored version updated when it differs. An unknown one
        /// gets its record committed in one version and its default data in a second. For example,
        /// a template class with no stored row gets a new row with its Version, then
        /// CreateDefaultData runs.
        /// </summary>
        private static void RegisterTemplate(ITemplate template)
        {
            bool TemplateExists = false;
            foreach (TemplateData Template in DataStore.Templates.Entities.Values)
            {
                if (Template.ClassName.Value == template.GetType().FullName)
                {
                    if (Template.TemplateVersion.Value != template.Version)
                    {
                        Template.TemplateVersion.Value = template.Version;
                    }
                    TemplateExists = true;
                }
            }
            if (!TemplateExists)
            {
                DataController.EntityController.BeginNewVersion();
                TemplateData NewTemplate = DataStore.Templates.CreateEntity();
                NewTemplate.ClassName.Value = template.GetType().FullName;
                NewTemplate.TemplateVersion.Value = template.Version;
                DataController.EntityController.CommitCurrentVersion();
                DataController.EntityController.BeginNewVersion();
                template.CreateDefaultData();
                DataController.EntityController.CommitCurrentVersion();
            }
        }

        private static License LoadLicense(string path)
        {
            License license = new License(new FileStream(path, FileMode.Open, FileAccess.Read));
            // A license for another product yields null without any message.
            if (license.Product == Product)
            {
                return license;
            }
            return null;
        }

        public static bool CheckForNewVersion
        {
            get { return Properties.Settings.Default.CheckForNewVersion; }
            // Every assignment is saved at once.
            set
            {
                Properties.Settings.Default.CheckForNewVersion = value;
                Properties.Settings.Default.Save();
            }
        }
    }
}
