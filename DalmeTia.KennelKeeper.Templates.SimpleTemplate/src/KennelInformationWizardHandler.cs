/*
 * Builds the wizard page for editing kennel information. When shown, it also drives the start-page
 * and website-settings handlers so their page areas reflect the kennel, then binds the kennel name
 * to the "websiteDesc" and "websiteTitle" elements and registers two menu entries. The child
 * handlers and bound elements it creates stay alive until UnRegisterEvents releases them, so
 * DisplayWebPage has to run before UnRegisterEvents for anything to be cleaned up. A small wizard
 * class hands out this handler through the factory.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class KennelInformationWizardHandler : DefaultPageHandler, IPageHandler
    {
        #region Instance Variables
        /// <summary>
        /// Read from DataStore at construction and replaceable through SetEntity; Update reads its
        /// KennelName, so it must be non-null whenever Update runs.
        /// </summary>
        private KennelInformation kennelInfo; // contains all information required to display page
        /// <summary>
        /// This and the start-page handler are created fresh on each DisplayWebPage and nulled by
        /// UnRegisterEvents, so they are non-null only while this page is displayed.
        /// </summary>
        private IPageHandler _webSiteSettingsWizardHandler;
        private IPageHandler _startPageWizardHandler;

        private BindableElement<string> _websiteDesc = null;
        private BindableElement<string> _websiteTitle = null;
        #endregion

        #region Constructor

        /// <summary>
        /// The wizard argument is never used; other pages that create this handler internally pass
        /// null.
        /// </summary>
        public KennelInformationWizardHandler(IWizard wiz)
        {
            kennelInfo = DataStore.KennelInformation;
            _webSiteSettingsWizardHandler = null;
            _startPageWizardHandler = null;
        }

        #endregion

        #region public IUpdatable methods
        // Called when KennelInformationWizardHandler page of the Wizard is first clicked.
        // Called by framework and passes records to edit.
        public override DisplayWebPageResult DisplayWebPage()
        {
            // Need to update Website Description on StartPage and Kennel Name in Website Settings
             _startPageWizardHandler = new StartPageWizardHandler(null);
            // Both child handlers take a null wizard, so they work from their own data rather than
            // from this handler's wizard.
            _webSiteSettingsWizardHandler = new WebSiteSettingsWizardHandler(null);
            // The start-page handler is fully displayed, while the settings handler only has
            // Update called on it; this handler's own Update runs last.
            _startPageWizardHandler.DisplayWebPage();
            _webSiteSettingsWizardHandler.Update();

            Update();

            return (DisplayWebPageResult.DoneNoProblems);
        }
        // Called when we change the web page being displayed
        public override void UnRegisterEvents()
        {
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
            // The elements are disposed but the fields keep their references until the next Update
            // assigns new ones.
            if(_websiteDesc != null) _websiteDesc.Dispose();
            if(_websiteTitle != null) _websiteTitle.Dispose();
        }

        // Informs framework of any EVENTS to register to this object from the framework
        // Informs framework of any EVENTS to register from this object to the framework
        public override void Update()
        {
            // Both elements pass the kennel name through unchanged with an identity formatter; the
            // two menu elements below are constructed only for their registration and are not
            // kept, so UnRegisterEvents does not dispose them.
            _websiteDesc = new BindableElement<string>(ElementType.divider, "websiteDesc",
                kennelInfo.KennelName, value => value);
            _websiteTitle = new BindableElement<string>(ElementType.WebSiteSettingsStartPageWebsiteTitle, "websiteTitle",
                kennelInfo.KennelName, value => value);

            #region Register upload list items
            // MENU item
            new UpdateNonBindableElement(ElementType.menuElement, "menuIndex", "MENU.index.html");
            // MENU item
            new UpdateNonBindableElement(ElementType.menuElement, "menuNews", "MENU.news.html");

            #endregion

        }

        public override void SetEntity(IEntity e)
        {
            // The as cast yields null for any entity that is not a KennelInformation, after which
            // Update would fail on KennelName.
            this.kennelInfo = e as KennelInformation;
        }

        public override string UploadFileName { get { return "XYZ123"; } }
        #endregion

        #region public IPageHandler Methods
        public override IEntity GetEntity()
        {
            return (kennelInfo);
        }
        public override bool Equals(IPageHandler iPageHandler)
        {
            // Only the type is tested, so any KennelInformationWizardHandler, including a
            // subclass, counts as equal and no state is compared.
            if (iPageHandler == null || !(iPageHandler is KennelInformationWizardHandler))
                return false;

            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }
        #endregion
    }

    public class SimpleTemplateKennelInformationWizard : IWizardHandler
    {
        #region Instance Variables
        IWizardFactory wizardFactory;
        #endregion
        #region Constructor
        public SimpleTemplateKennelInformationWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #endregion
        #region IWizardHandler Members

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // The active leaf wizard is ignored; every leaf maps to the same handler.
            return wizardFactory.CreateKennelInformationWizardHandler();
        }


        #endregion
    }
}
