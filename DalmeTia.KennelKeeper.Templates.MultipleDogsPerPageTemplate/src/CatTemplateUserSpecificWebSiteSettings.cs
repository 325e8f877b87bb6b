/*
 * Holds one kennel-information handler and one website-settings handler, each built once by the
 * static initializers with a null wizard. The start page calls Update to refresh both and Dispose
 * to detach their events. Dispose neither clears nor recreates them, so later Update calls reuse
 * the same two handlers.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;
using System.Xml.Serialization;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public static class CatTemplateUserSpecificWebSiteSettings
    {        
        static IPageHandler usrKennelInformation = new KennelInformationWizardHandler(null);
        static IPageHandler usrWebSiteSettings = new WebSiteSettingsWizardHandler(null);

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
