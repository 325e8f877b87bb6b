/*
 * Website settings handler for the pedigree page. It loads websiteSettingsPedigree.html, binds the
 * header and menu through a kennel information handler, then applies the inherited settings
 * Update.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class WebSiteSettingsPedigreeWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsPedigreeWizardHandler(IWizard wiz)
            :base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("websiteSettingsPedigree.html");

            // Only Update runs on the kennel handler, which binds the header and menu without
            // showing the start page.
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

            if (!(iPageHandler is WebSiteSettingsPedigreeWizardHandler))
            {
                return false;
            }

            return true;
        }
    }
}
