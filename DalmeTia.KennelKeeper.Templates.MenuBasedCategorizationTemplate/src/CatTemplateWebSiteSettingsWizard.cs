/*
 * Picks the page handler for a website settings step from the concrete type of the active leaf
 * wizard, so the preview shows the page that step edits. The checks run top to bottom and the
 * first matching group wins. 'is' also matches subclasses of the listed types. A null or unlisted
 * leaf wizard falls through to the general website settings handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateWebSiteSettingsWizard : IWizardHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateWebSiteSettingsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #region IWizardHandler Members

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Front page style, front page picture and website-settings HTML editor steps go to
            // the start page handler.
            if (CurrentActiveLeafWizard is FrontPageStyleWizard ||
                CurrentActiveLeafWizard is FrontPagePictureWizard ||
                CurrentActiveLeafWizard is HtmlEditorWizard<WebSiteSettings>)
            {
                return wizardFactory.CreateStartPageWizardHandler();
            }
            else if (CurrentActiveLeafWizard is FrontPageTextFontWizard ||
                CurrentActiveLeafWizard is FrontPageDogLinkFontWizard ||
                CurrentActiveLeafWizard is SidebarFontWizard ||
                CurrentActiveLeafWizard is SidebarListFontWizard)
            {
                // Front page text and dog link fonts and both sidebar fonts use the start picture
                // variant.
                return wizardFactory.CreateWebSiteSettingsStartPictureWizardHandler();
            }
            else if (CurrentActiveLeafWizard is CategoryPageTextFontWizard ||
                CurrentActiveLeafWizard is CategoryPageDogListFontWizard ||
                CurrentActiveLeafWizard is CategoryPageLinkFontWizard ||
                CurrentActiveLeafWizard is CategoryPageTitleFontWizard)
            {
                // All four category page font steps use the category list variant.
                return wizardFactory.CreateWebSiteSettingsCategoryListWizardHandler();
            }
            else if (CurrentActiveLeafWizard is PedigreePageDogLinkFontWizard)
            {
                // The pedigree dog link font is the only step routed to the pedigree variant.
                return wizardFactory.CreateWebSiteSettingsPedigreeWizardHandler();
            }
            else if (CurrentActiveLeafWizard is JournalDateFontWizard ||
                CurrentActiveLeafWizard is JournalEntryFontWizard ||
                CurrentActiveLeafWizard is JournalLinkFontWizard ||
                CurrentActiveLeafWizard is JournalTitleFontWizard)
            {
                // Journal date, entry, link and title fonts use the journal variant.
                return wizardFactory.CreateWebSiteSettingsJournalWizardHandler();
            }

            // Fallback for every other leaf wizard, including null.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }

        #endregion
    }
}
