/*
 * Chooses which page handler shows the effect of a website setting.
 * CatTemplateWebSiteSettingsWizard checks the active leaf wizard's type in turn. Front page style,
 * picture and HTML text go to the start page, and font wizards go to the settings preview for the
 * start, category, pedigree or journal page. Anything else gets the general settings page.
 * CatTemplateWebsiteSettingsClickWizard returns the general settings handler for any click.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateWebSiteSettingsWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateWebSiteSettingsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Changes to the front page's look or HTML text are previewed on the real start page,
            // not on a settings page.
            if (CurrentActiveLeafWizard is FrontPageStyleWizard || CurrentActiveLeafWizard is FrontPagePictureWizard || CurrentActiveLeafWizard is HtmlEditorWizard<WebSiteSettings>)
            {
                return wizardFactory.CreateStartPageWizardHandler();
            }

            if (CurrentActiveLeafWizard is FrontPageTextFontWizard || CurrentActiveLeafWizard is FrontPageLinkFontWizard)
            {
                return wizardFactory.CreateWebSiteSettingsStartPageWizardHandler();
            }

            if (CurrentActiveLeafWizard is CategoryPageTextFontWizard || CurrentActiveLeafWizard is CategoryPageLinkFontWizard)
            {
                return wizardFactory.CreateWebSiteSettingsCategoryListWizardHandler();
            }

            if (CurrentActiveLeafWizard is PedigreePageLinkFontWizard)
            {
                return wizardFactory.CreateWebSiteSettingsPedigreeWizardHandler();
            }
            
            // All four journal font wizards share the journal settings preview.
            if (CurrentActiveLeafWizard is JournalDateFontWizard ||
                CurrentActiveLeafWizard is JournalEntryFontWizard ||
                CurrentActiveLeafWizard is JournalLinkFontWizard ||
                CurrentActiveLeafWizard is JournalTitleFontWizard)
            {
                return wizardFactory.CreateWebSiteSettingsJournalWizardHandler();
            }

            // Fallback for any leaf wizard not matched above.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }
    }
    public class CatTemplateWebsiteSettingsClickWizard : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateWebsiteSettingsClickWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandlerWizard Members
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            // Every click yields the same kind of handler.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }

        #endregion
    }
}
