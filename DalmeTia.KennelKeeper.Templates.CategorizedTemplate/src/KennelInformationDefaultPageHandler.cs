/*
 * Fills in the site-wide parts of the preview, the header with the kennel name and the menu links,
 * and the website settings handlers reuse it for that purpose. DisplayWebPage builds a fresh start
 * page handler and settings handler, runs them, then runs its own Update. UnRegisterEvents must
 * follow to dispose the header binding and both child handlers. CatTemplateKennelInformationWizard
 * only hands out this handler from the factory.
 */
using System;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class KennelInformationWizardHandler:DefaultPageHandler,IPageHandler
    {
        /// <summary>
        /// Starts as DataStore.KennelInformation and is replaced by SetEntity; its KennelName feeds
        /// the header binding.
        /// </summary>
        KennelInformation  kennelInfo;
        
        BindableElement<string> _websiteName;

        IPageHandler _webSiteSettingsWizardHandler;
        IPageHandler _startPageWizardHandler;

        public KennelInformationWizardHandler(IWizard wiz)
        {
            kennelInfo = DataStore.KennelInformation;
            _webSiteSettingsWizardHandler = null;
            _startPageWizardHandler = null;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // Child handlers are created on each display and kept in fields so UnRegisterEvents
            // can release them.
            _startPageWizardHandler = new StartPageWizardHandler(null);
            _webSiteSettingsWizardHandler = new WebSiteSettingsWizardHandler(null);
            
            // update information in the start page.
            _startPageWizardHandler.DisplayWebPage();

            // update information in the settings.
            _webSiteSettingsWizardHandler.Update();
            Update();
            
            return DisplayWebPageResult.UpdateWindow;
        }
        
        public override void UnRegisterEvents()
        {
            // Each field is set to null after release, so a second call does nothing.
            if (_websiteName != null)
            {
                _websiteName.Dispose();
                _websiteName = null;
            }

            if (_startPageWizardHandler != null)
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
            // Binds the "websiteheader" span to the kennel name, and the binding is kept in
            // _websiteName so it can be disposed.
            _websiteName = new BindableElement<string>(ElementType.SPAN,
                                     "websiteheader", kennelInfo.KennelName);

            // Menu items get fixed target names that match the UploadFileName of the history,
            // links and news handlers, e.g. "menuNews" points at "MENU.news.html".
            new UpdateNonBindableElement(ElementType.MENUITEM,
                            "menuIndex", "MENU.index.html");

            new UpdateNonBindableElement(ElementType.MENUITEM,
                            "menuCategory", "MENU.dogs.html");
                            
            new UpdateNonBindableElement(ElementType.MENUITEM,
                            "menuNews", "MENU.news.html");                            

            new UpdateNonBindableElement(ElementType.MENUITEM,
                            "menuHistory", "MENU.history.html");

            new UpdateNonBindableElement(ElementType.MENUITEM,
                            "menuLinks", "MENU.links.html");
        }

        public override void SetEntity(IEntity e)
        {
            // An entity that is not a KennelInformation leaves kennelInfo null.
            kennelInfo = e as KennelInformation;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotImplementedException();
        }

        public override string UploadFileName
        {
            get { return "XYZ123"; }
        }

        public override IEntity GetEntity()
        {
            return kennelInfo;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Equality is by type only, as in the other page handlers.
            if (iPageHandler == null || !(iPageHandler is KennelInformationWizardHandler ))
            {
                return false;
            }

            return true;                        
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }

    public class CatTemplateKennelInformationWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateKennelInformationWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Every leaf wizard maps to the same handler, whatever its state.
            return wizardFactory.CreateKennelInformationWizardHandler();
        }
    }
}
