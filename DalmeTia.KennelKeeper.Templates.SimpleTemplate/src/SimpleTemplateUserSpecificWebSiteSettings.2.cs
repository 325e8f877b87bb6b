/*
 * Holds one kennel information handler and one web site settings handler, both built once with a
 * null wizard and shared by every caller. Update refreshes the two handlers and Dispose
 * unregisters their events, kennel information first in each case.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public static class SimpleTemplateUserSpecificWebSiteSettings
    {
        private static IPageHandler usrKennelInformation = new KennelInformationWizardHandler(null);
        private static IPageHandler usrWebSiteSettings = new WebSiteSettingsWizardHandler(null);

        public static void Update()
        {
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
