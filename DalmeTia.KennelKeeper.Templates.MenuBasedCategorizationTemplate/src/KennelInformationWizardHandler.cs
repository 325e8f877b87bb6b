/*
 * Binds the kennel name into the preview's 'websiteheader' anchor and points the 'menuIndex' and
 * 'menuNews' anchors at their upload files. When it is displayed itself, it first shows the start
 * page through a StartPageWizardHandler and applies settings through a
 * WebSiteSettingsWizardHandler, then runs its own Update. UnRegisterEvents releases the name
 * binding and both child handlers. The WebSiteSettings* handlers call only its Update, to fill in
 * the header and menu.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

using System.Web;


namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class KennelInformationWizardHandler:DefaultPageHandler, IPageHandler
    {
        private KennelInformation kennelInfo;

        private BindableElement<String> _websiteName;
        private IPageHandler _webSiteSettingsWizardHandler;
        private IPageHandler _startPageWizardHandler;


        public KennelInformationWizardHandler(IWizard wiz)
        {
            // Starts from the stored kennel information, which SetEntity can replace. The wizard
            // argument is not used.
            kennelInfo = DataStore.KennelInformation;
            _webSiteSettingsWizardHandler = null;
            _startPageWizardHandler = null;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // The order is start page display first, then the settings update, then this handler's
            // own bindings.
            _startPageWizardHandler = new StartPageWizardHandler(null);
            _webSiteSettingsWizardHandler = new WebSiteSettingsWizardHandler(null);
            _startPageWizardHandler.DisplayWebPage();
            _webSiteSettingsWizardHandler.Update();

            Update();

            return DisplayWebPageResult.DisplayWebPageOk;
        }

        public override void UnRegisterEvents()
        {
            // Each part is set to null after it is released, so a second call skips it.
            if (_websiteName != null)
            {
                _websiteName.Dispose();
                _websiteName = null;
            }

            if(_startPageWizardHandler != null) 
            {
                _startPageWizardHandler.UnRegisterEvents();
                _startPageWizardHandler = null;
            }

            if (_webSiteSettingsWizardHandler != null)
            {
                _webSiteSettingsWizardHandler.UnRegisterEvents();
                _webSiteSettingsWizardHandler = null;
            }
        }

        public override void Update()
        {
            _websiteName = new BindableElement<string>(ElementType.WebAnchorInnerText,
                "websiteheader", kennelInfo.KennelName);



            // Links use fixed upload names. The news anchor gets MENU.news.html, which is
            // NewsPageWizardHandler's UploadFileName. The created objects are not kept.
            new UpdateNonBindableElement(ElementType.WebAnchorHRef, "menuIndex", "MENU.index.html");
            new UpdateNonBindableElement(ElementType.WebAnchorHRef, "menuNews", "MENU.news.html");
        }
        public override void SetEntity( IEntity e )
        {
            // An entity that is not KennelInformation gives null here.
            kennelInfo = e as KennelInformation;
        }

        public override string UploadFileName
        {
            get { return "XYZ123"; }
        }
        public override IEntity GetEntity()
        {
            return kennelInfo;
        }

        /// <summary>
        /// Equality depends only on the type, not on the kennel information held.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                    return false;
            }

            if ( !(iPageHandler is KennelInformationWizardHandler) )
            {
                return false;
            }

            return true;
        }

        public override Boolean ForceUpdate()
        {
            return false;
        }
    }
}
