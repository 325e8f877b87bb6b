namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using System;
    using BusinessLogic;

    /// <summary>
    /// Web Site Settings Wizard handler
    /// </summary>
    public class CatTemplateWebSiteSettingsWizard : IWizardHandler
    {
        /// <summary>
        /// Factory that creates the page handlers
        /// </summary>
        private IWizardFactory wizardFactory;

        /// <summary>
        /// Constructor for the Web Site Settings Wizard Handler
        /// </summary>
        /// <param name="wizardFactory">Object that create the Wizard instances</param>
        public CatTemplateWebSiteSettingsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        /// <summary>
        /// Returns a object that inhertited IPageHandler, based upon what leaf wizard
        /// was active when calling this method.
        /// </summary>
        /// <param name="CurrentActiveLeafWizard">ILeafWizard Object, the current
        /// leaf being used in the wizard</param>
        /// <returns>IPageHandler, with the object to handle the website file that we
        /// have asked for.</returns>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {

            // The branches are tested in order and the first type match wins, so a leaf wizard
            // type belongs in one branch only.
            if ((CurrentActiveLeafWizard is FrontPageStyleWizard)
                || (CurrentActiveLeafWizard is FrontPagePictureWizard)
                || (CurrentActiveLeafWizard is HtmlEditorWizard<DalmeTia.KennelKeeper.DataModel.WebSiteSettings>))
            {
                return wizardFactory.CreateStartPageWizardHandler();
            }
            else if ((CurrentActiveLeafWizard is FrontPageTextFontWizard)
                || (CurrentActiveLeafWizard is FrontPageLinkFontWizard))
            {
                // The front page font leaves get the start picture handler, not the start page
                // handler.
                return wizardFactory.CreateWebSiteSettingsStartPictureWizardHandler();
            }
            else if ((CurrentActiveLeafWizard is JournalDateFontWizard)
                || (CurrentActiveLeafWizard is JournalEntryFontWizard)
                || (CurrentActiveLeafWizard is JournalLinkFontWizard)
                || (CurrentActiveLeafWizard is JournalTitleFontWizard))
            {
                // All four journal font leaves share one handler, so changing any of them previews
                // the news page.
                return wizardFactory.CreateWebSiteSettingsJournalWizardHandler();
            }
            else if (CurrentActiveLeafWizard is PedigreePageLinkFontWizard)
            {
                return wizardFactory.CreateWebSiteSettingsPedigreeWizardHandler();
            }

            // Any leaf wizard not listed above, null included, falls through to the general
            // settings handler.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }
    }
}
