/*
 * Website settings handler for the news page. It loads websiteSettingsNews.html, fills in the
 * header and menu through a kennel information handler, then runs the inherited settings Update.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class WebSiteSettingsJournalWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsJournalWizardHandler(IWizard wiz)
            :base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("websiteSettingsNews.html");

            // The kennel handler gets only Update, so the header and menu are bound without
            // displaying the start page.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();

            Update();

            return DisplayWebPageResult.DisplayWebPageOk;
        }

        /// <summary>
        /// Matches this type or a subclass only.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                    return false;
            }

            if (!(iPageHandler is WebSiteSettingsJournalWizardHandler))
            {
                return false;
            }

            return true;
        }
    }
}
