namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using BusinessLogic;
    using DataModel;

    /// <summary>
    /// Cat Template Web Site Settings Click Wizard
    /// </summary>
    public class CatTemplateWebsiteSettingsClickWizard : IClickHandler
    {
        /// <summary>
        /// Wizard factory for this click wizrd
        /// </summary>
        private IWizardFactory wizardFactory;

        /// <summary>
        /// This is used to store the wizard factory
        /// </summary>
        /// <param name="wizardFactory">Factory object</param>
        public CatTemplateWebsiteSettingsClickWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        /// <summary>
        /// this returns the IPageHandler based upon the Preview Event
        /// </summary>
        /// <param name="clickArgs">Preview args</param>
        /// <returns>IPageHandler</returns> 
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            // The click arguments are ignored; every preview click in settings opens the general
            // settings handler.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }
    }
}
