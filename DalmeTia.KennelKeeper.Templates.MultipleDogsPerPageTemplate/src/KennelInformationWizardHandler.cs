namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using System;
    using DataModel;
    using BusinessLogic;
    using Binding;

    /// <summary>
    /// This handles the kennel information on the website, and the function that
    /// manage the data and interface to it.
    /// 
    /// This takes the kennel name and the category menu of dogs and binds them
    /// to the website.
    /// 
    /// UpdateNonBindableElement, describes a tag not defined in the DSL. The
    /// use of this is for none changing tags, or tags that the user choose 
    /// not to make active in the wizards.
    /// </summary>
    public class KennelInformationWizardHandler : DefaultPageHandler
    {
        /// <summary>
        /// Entities needed for this page
        /// </summary>
        private KennelInformation kennelInfo;

        /// <summary>
        /// bindable element that hold the kennel name
        /// </summary>
        private BindableElement<string> _websiteName;

        /// <summary>
        /// the wizard used to update the website settings file
        /// </summary>
        private IPageHandler _webSiteSettingsWizardHandler;

        /// <summary>
        /// Wizard that updates the front page
        /// </summary>
        private IPageHandler _startPageWizardHandler;

        /// <summary>
        /// This is the list of steps needed to update the category list of
        /// dogs on the website
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableListWithElementTypeAndDogList<DalmeTia.KennelKeeper.DataModel.DogCategory>
            _updateCategoryMenu;

        /// <summary>
        /// Constructror, and entities needed.
        /// </summary>
        /// <param name="wiz">IWizard</param>
        public KennelInformationWizardHandler(IWizard wiz)
        {
            // The kennel record is read from the data store when the handler is built; SetEntity
            // can replace it later.
            kennelInfo = DalmeTia.KennelKeeper.DataModel.DataStore.KennelInformation;
            _webSiteSettingsWizardHandler = null;
            _startPageWizardHandler = null;
        }

        /// <summary>
        /// Used to display the HTML file of the website
        /// </summary>
        /// <returns>DisplayWebPageResult, was display sucessful</returns>
        public override DisplayWebPageResult DisplayWebPage()
        {
            // Both helper handlers are rebuilt on every display; UnRegisterEvents releases them.
            _startPageWizardHandler = new StartPageWizardHandler(null);
            _webSiteSettingsWizardHandler = new WebSiteSettingsWizardHandler(null);

            // The start page is displayed first, then the settings and this handler's bindings are
            // applied on top of it.
            _startPageWizardHandler.DisplayWebPage();

            _webSiteSettingsWizardHandler.Update();

            Update();

            return DisplayWebPageResult.Sucessful;
        }

        /// <summary>
        /// Used to unregister the bind elements registered 
        /// </summary>
        public override void UnRegisterEvents()
        {
            // Each part is null-checked and then set to null, so calling this twice, or before any
            // display, does no harm.
            if (_websiteName != null)
            {
                _websiteName.Dispose();
                _websiteName = null;
            }

            if (_updateCategoryMenu != null)
            {
                _updateCategoryMenu.Dispose();
                _updateCategoryMenu = null;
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

        /// <summary>
        /// This sets up the elements need to complete the bindable fields
        /// and the menu links.
        /// </summary>
        public override void Update()
        {
            // Each call makes new bindings without releasing the earlier ones; UnRegisterEvents
            // only releases the last set.
            _websiteName = new BindableElement<string>(ElementType.FrontPageTitle, "header",
                kennelInfo.KennelName);
            _updateCategoryMenu = CreateCategoryList("categoryMenu");

            // These menu entries point to fixed file names that do not change, so they are not
            // bound to any data.
            new UpdateNonBindableElement(ElementType.StartPageMenuTotal1, "menuIndex",
                "MENU.index.html");

            new UpdateNonBindableElement(ElementType.StartPageMenuTotal1, "menuNews",
                "MENU.news.html");

            new UpdateNonBindableElement(ElementType.StartPageMenuTotal1, "menuHistory",
                "MENU.history.html");

            new UpdateNonBindableElement(ElementType.StartPageMenuTotal1, "menuLinks",
                "MENU.links.html");
        }

        /// <summary>
        /// This does the actually part of setting up the dog list for
        /// the category menu.
        /// </summary>
        /// <param name="htmlTag">String, HTML tag used to control the list</param>
        /// <returns>BindableList of the elements needed for the list used in 
        /// the category menu</returns>
        private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
        {
            // A category gets a menu entry only when at least one dog in it is shown on the
            // website; the entry links to the first such dog found.
            return new BindableListWithElementTypeAndDogList<DogCategory>(DataStore.DogCategories.Entities,
                delegate(DogCategory value, Guid guid)
                {
                    bool dogFound = false;
                    Dog resultDog = null;
                    foreach (Dog dog in DataStore.Dogs.Entities.Values)
                    {
                        if (value == dog.Category.Child)
                        {
                            if (dog.ShowOnWebsite.Value)
                            {
                                dogFound = true;
                                resultDog = dog;
                                break;
                            }
                            else
                            {
                                // This has no effect while the loop continues; a later visible dog
                                // in the same category still sets the flag.
                                dogFound = false;
                            }
                        }
                    }

                    if (dogFound)
                    {
                        return new BasicDogInfoContainer(resultDog.Id.ToString(), value.Name.Value, true);
                    }

                    // Returning null leaves the category out of the menu.
                    return null;
                }, null, delegate()
                    {
                        bool dogFound = false;
                        Dog resultDog = null;
                        foreach (Dog dog in DataStore.Dogs.Entities.Values)
                        {
                            // Dogs with no category are collected under a placeholder category,
                            // again only if one of them is shown online.
                            if ((dog.Category.Child == null) && (dog.ShowOnWebsite.Value))
                            {
                                dogFound = true;
                                resultDog = dog;
                                break;
                            }
                        }

                        if (dogFound)
                        {
                            return new BasicDogInfoContainer(resultDog.Id.ToString(),
                                DummyCategory.GetDummyCategoryName(), true);
                        }

                        return null;
                 
                }, ElementType.CategoryMenuList, new DogListWebsiteInfo(string.Empty, htmlTag, 0,
                    HTMLFormatType.BasicCenteringWithoutPadding, false, LinkType.Dog));
        }

        /// <summary>
        /// This is used to set the kennel information being used.
        /// </summary>
        /// <param name="e">IEntity</param>
        public override void SetEntity(IEntity e)
        {
            // If the entity is not KennelInformation, kennelInfo becomes null.
            kennelInfo = e as KennelInformation;
        }

        /// <summary>
        /// Name of the file to open for editing.
        /// </summary>
        public override string UploadFileName
        {
            // This handler does not own a page file of its own.
            get { return "XYZ123"; }
        }

        /// <summary>
        /// Returns the kennel information we are using for this wizard
        /// </summary>
        /// <returns>IEntity, returns kennel information entitiy</returns>
        public override IEntity GetEntity()
        {
            return kennelInfo;
        }

        /// <summary>
        /// Does the the handler equal another one
        /// </summary>
        /// <param name="iPageHandler">IPageHandle for other wizard</param>
        /// <returns>true: handlers equal false: handler do not equal</returns>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if ((iPageHandler == null) || (!(iPageHandler is KennelInformationWizardHandler)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is to set the force update flag
        /// </summary>
        /// <returns>false, no forced update</returns>
        public override bool ForceUpdate()
        {
            // No forced update; changes follow the normal update path.
            return false;
        }
    }
}
