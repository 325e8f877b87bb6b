/*
 * Website settings handler for the start page. It loads webSiteSettingsStartPage.html, binds the
 * header and menu through a kennel information handler, then applies the inherited settings
 * Update.
 */
using System;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class WebSiteSettingsStartPageWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsStartPageWizardHandler(IWizard wiz)
            :base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("webSiteSettingsStartPage.html");

            // Only the kennel handler's Update is called, binding the header and menu without
            // showing the start page.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler( null );
            _kennelInformationWizardHandler.Update();

            Update();

            return DisplayWebPageResult.DisplayWebPageOk;
        }

        /// <summary>
        /// Matches this type or a subclass only; the base handler and the other variants do not
        /// count as equal.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                    return false;
            }

            if ( !(iPageHandler is WebSiteSettingsStartPageWizardHandler) )
            {
                return false;
            }

            return true;
        }
    }
}
