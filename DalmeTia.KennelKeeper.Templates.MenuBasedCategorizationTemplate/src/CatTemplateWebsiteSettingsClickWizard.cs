/*
 * Answers a click in the page preview with the general website settings handler, using the wizard
 * factory passed to the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateWebsiteSettingsClickWizard : IClickHandler
    {
        IWizardFactory wizardFactory;
        public CatTemplateWebsiteSettingsClickWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #region IClickHandler Members

        /// <summary>
        /// The click arguments are never read, so every click gets the same kind of handler.
        /// </summary>
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }

        #endregion
    }
}
