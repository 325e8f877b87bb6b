using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Hands every leaf wizard to the factory's start page handler.
    /// </summary>
    public class CatTemplateStartWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateStartWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IWizardHandler Members

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateStartPageWizardHandler();
        }

        #endregion
    }

    /// <summary>
    /// This module manages all the pageHandlers used for custom pages. These can be
    /// custom edited based upon which templates have been chosen, and the front page 
    /// style.
    /// </summary>
    public static class CatTemplateUserSpecificWebSiteSettings
    {
        /// <summary>
        /// Shared handlers, created once with a null wizard; each Update points them at the loaded
        /// data file's records. The front page handler calls Update after navigating and Dispose
        /// when it unregisters.
        /// </summary>
        static IPageHandler usrKennelInformation = new KennelInformationWizardHandler(null);
        static IPageHandler usrWebSiteSettings = new WebSiteSettingsWizardHandler(null);

        public static void Update()
        {
            usrKennelInformation.SetEntity(DataStore.KennelInformation);
            usrWebSiteSettings.SetEntity(CategorizedTemplateDataStore.WebSiteSettings);
            usrKennelInformation.Update();
            usrWebSiteSettings.Update();
        }

        public static void Dispose()
        {
            usrKennelInformation.UnRegisterEvents();
            usrWebSiteSettings.UnRegisterEvents();
        }
    }
}
