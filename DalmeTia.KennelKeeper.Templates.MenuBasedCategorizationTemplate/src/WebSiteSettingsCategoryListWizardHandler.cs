/*
 * Website settings handler for the category page. It loads webSiteSettingsCategoryPage.html, fills
 * in the header and menu through a kennel information handler, then applies the inherited settings
 * Update.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class WebSiteSettingsCategoryListWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsCategoryListWizardHandler(IWizard wiz)
            :base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("webSiteSettingsCategoryPage.html");

            // Only Update is called on the kennel handler, so the header and menu are bound
            // without showing the start page.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler( null );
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

            if (!(iPageHandler is WebSiteSettingsCategoryListWizardHandler))
            {
                return false;
            }

            return true;

        }
    }
}
