/*
 * Builds the dog detail page for the menu-based categorization template: the constructor pulls the
 * dog from whichever wizard it is given, and DisplayWebPage opens "dog.html" and binds the dog's
 * name, dates, owners, breeders, offspring, parents, pictures, pedigree link and category lists to
 * page elements. When the dog is not marked to show on the website, the work is handed to an
 * AddDogWizardNullHandler instead. Handlers on the dog's ShowOnWebsite value and category tear
 * down the current bindings through DisposeLocalEvents and rebuild the page. UnRegisterEvents must
 * be called to release both the bindings and those dog handlers.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class AddDogWizardHandler: DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Pictures wider than MAX_IMAGE_WIDTH or taller than MAX_IMAGE_HEIGHT are scaled into
        /// these bounds before being saved; the height is also passed to the picture list as a
        /// string.
        /// </summary>
        const int MAX_IMAGE_HEIGHT = 400;
        const int MAX_IMAGE_WIDTH = 550;

        /// <summary>
        /// The dog being displayed; when it is null, DisplayWebPage does nothing and
        /// UnRegisterEvents returns at once.
        /// </summary>
        protected Dog dog;

        private InsertPedigreeLink _pedigree;
        private BindableElement<string> _registeredDogName;
        private BindableElement<string> _description;
        private BindableElement<DateTime?> _dateOfBirth;
        private BindableElement<DateTime?> _dateOfDeath;
        private BindableListWithElementType<Person> _owners;
        private BindableListWithElementType<Person> _breeders;
        private BindableListWithElementTypeAndDogList<Dog> _offsprings;
        private BindableListWithElementType<DogPicture> _pictures;
        private BindableElementDisplayParents<Dog,Dog> _parents;
        protected BindableTemplateList<Dog, DogCategory> _updateDogCategoryList;
        private BindableListWithElementTypeAndDogList<DogCategory> _updateCategoryMenu;
        private QueryInfoData _queryDetails;

        /// <summary>
        /// Set by QueryInfo and cleared by DisposeLocalEvents; ForceUpdate reports it.
        /// </summary>
        private bool _forceUpdate;
        /// <summary>
        /// Chooses which branch DisposeLocalEvents takes: release the null handler, or dispose
        /// every full-template binding.
        /// </summary>
        private bool _nullTemplateInUse;
        private IPageHandler _nullTemplateDogWizard;
        /// <summary>
        /// DisplayWebPage runs again on every category or visibility change, so this flag keeps the
        /// two dog handlers from being attached more than once.
        /// </summary>
        private bool isSubscribedToShowOnWebsite;

        public AddDogWizardHandler(IWizard wiz)
        {
            // Matching uses exact runtime types, so subclasses of these wizards, any other wizard,
            // or null leave dog null until SetEntity is called.
            if (wiz != null)
            {
                if (wiz.GetType() == typeof(AddDogWizard))
                {
                    dog = ((AddDogWizard)wiz).Dog;
                    return;
                }
                if (wiz.GetType() == typeof(EditDogWizard))
                {
                    dog = ((EditDogWizard)wiz).Dog;
                    return;
                }
                if (wiz.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>))
                {
                    // For a picture-adjusting wizard the dog is reached through the picture's Dog
                    // link and its Child.
                    dog = ((AdjustPictureDimensionsWizard<DogPicture, Dog>)wiz).EntityPicture.Dog.Child;
                    return;
                }
            }
        }

        private void CurrentDogCategoryChanged(object sender, EventArgs e)
        {
            // The old bindings must be released before DisplayWebPage creates new ones for the new
            // category.
            DisposeLocalEvents();
            DisplayWebPage();
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            if (dog == null)
                return DisplayWebPageResult.DisplayWebPageFailureTypeOne;
            if (!isSubscribedToShowOnWebsite)
            {
                isSubscribedToShowOnWebsite = true;
                dog.ShowOnWebsite.ValueChanged += ShowOnWebsite_ValueChanged;
                dog.Category.Changed += CurrentDogCategoryChanged;
            }
            // The ShowOnWebsite value is read again on every call, so a redisplay after the dog is
            // made visible again takes the full-template path.
            _nullTemplateInUse = !dog.ShowOnWebsite.Value;
            if (_nullTemplateInUse)
            {
                _nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
                _nullTemplateDogWizard.DisplayWebPage();
                // On the null-template path the method returns DisplayWebPageFailureTypeOne even
                // though the null handler has drawn its own page.
                return DisplayWebPageResult.DisplayWebPageFailureTypeOne;
            }

            // The page is opened first so that the bindings created below act on "dog.html".
            updateWeb.GoToUrl("dog.html");
            CatTemplateUserSpecificWebSiteSettings.Update();
            _updateCategoryMenu = CreateCategoryList("categoryMenu");
            _registeredDogName = new BindableElement<string>(ElementType.ElementTypeOne, "regDogName", dog.GetDisplayNameCalculatedField());
            UpdateCategoryList();
            _description = new BindableElement<string>(ElementType.ElementTypeTwo, "DogSummary", dog.Description);
            _dateOfBirth = new BindableElement<DateTime?>(ElementType.ElementTypeTwo, "DOB", "Date of Birth: ", dog.DateOfBirth,
                value =>
                {
                    // When a date exists and the ShowDob setting is on, an
                    // UpdateNonBindableElement is created with the "DOBNone" and "DOB" ids.
                    if (value.HasValue && MenuBasedCategorizationDataStore.WebSiteSettings.ShowDob.Value)
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "DOBNone", "DOB");
                    // A null date formats as an empty string; 5 March 2010 gives "March 05, 2010"
                    // under an English culture.
                    return string.Format("{0:MMMM dd, yyyy}", value);
                }
            );
            _dateOfDeath = new BindableElement<DateTime?>(ElementType.ElementTypeTwo, "DOD", "Date of Death: ", dog.DateOfDeath,
                value =>
                {
                    return string.Format("{0:MMMM dd, yyyy}", value);
                }
            );
            _owners = new BindableListWithElementType<Person>("owned", dog.Owners, "Owned by: ",
                (value, guid) =>
                {
                    // A null person, or one with an empty display name, yields an empty string and
                    // leaves the "ownedNone" element alone.
                    string personName = string.Empty;
                    if (value != null)
                        personName = value.DisplayName.Value;
                    if (!string.IsNullOrEmpty(personName) && MenuBasedCategorizationDataStore.WebSiteSettings.ShowOwners.Value)
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "ownedNone", "owned");
                    return personName;
                },
                () =>
                {
                    return "CLEARENTRY";
                },
                () =>
                {
                    // This callback creates the element update in the opposite direction, from
                    // "owned" to "ownedNone".
                    new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "owned", "ownedNone");
                },
                HTMLFormatType.HTMLFormatTypeOne, ElementType.ElementTypeTwo);
            _breeders = new BindableListWithElementType<Person>("bred", dog.Breeders, "Bred by: ",
                (value, guid) =>
                {
                    string personName = string.Empty;
                    if (value != null)
                        personName = value.DisplayName.Value;
                    // Same as for owners, but gated by the ShowBreeders setting and using the
                    // "bredNone"/"bred" ids.
                    if (!string.IsNullOrEmpty(personName) && MenuBasedCategorizationDataStore.WebSiteSettings.ShowBreeders.Value)
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "bredNone", "bred");
                    return personName;
                },
                () =>
                {
                    return "CLEARENTRY";
                },
                () =>
                {
                    new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "bred", "bredNone");
                },
                HTMLFormatType.HTMLFormatTypeOne, ElementType.ElementTypeTwo);
            _offsprings = new BindableListWithElementTypeAndDogList<Dog>(dog.Offspring,
                (value, guid) =>
                {
                    // Gated by the ShowOffspring setting; each offspring entry carries the list
                    // key, display name and the offspring's own ShowOnWebsite value.
                    if (value != null && MenuBasedCategorizationDataStore.WebSiteSettings.ShowOffspring.Value)
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "offDispNone", "offDisp");
                    string dogNameForDisplay = value.GetDisplayName();
                    return new BasicDogInfoContainer(guid.ToString(), dogNameForDisplay, value.ShowOnWebsite.Value);
                },
                ElementType.ElementTypeSeven, new DogListWebsiteInfo("offTitle", "offsprings", HTMLFormatType.HTMLFormatTypeOne));
            _parents = new BindableElementDisplayParents<Dog, Dog>(dog.Sire, dog.Dam,
                (value, pType) =>
                {
                    // Sire and dam are handled the same way; a missing parent returns null, and
                    // the "parDisp" update is only made when an entry exists and ShowParents is
                    // on.
                    BasicDogInfoContainer pInfo = null;
                    string parentName;
                    if (pType == ParentType.Sire)
                    {
                        if (value != null)
                        {
                            parentName = value.GetDisplayName();
                            pInfo = new BasicDogInfoContainer(value.Id.ToString(), parentName, value.ShowOnWebsite.Value);
                        }
                    }
                    else if (pType == ParentType.Dam)
                    {
                        if (value != null)
                        {
                            parentName = value.GetDisplayName();
                            pInfo = new BasicDogInfoContainer(value.Id.ToString(), parentName, value.ShowOnWebsite.Value);
                        }
                    }
                    if (pInfo != null && MenuBasedCategorizationDataStore.WebSiteSettings.ShowParents.Value)
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "parDispNone", "parDisp");
                    return pInfo;
                },
                ElementType.ElementTypeEight, new DogListWebsiteInfo("parTitle", "parents", HTMLFormatType.HTMLFormatTypeOne));
            _pictures = new BindableListWithElementType<DogPicture>("images", dog.DogPictures,
                (value, guid) =>
                {
                    string imgURL = string.Empty;
                    string imgWidth = string.Empty;
                    string imgHeight = string.Empty;
                    // A picture without edited data produces no file, and the entry becomes
                    // "dogId???" with empty URL, width and height.
                    if (value.EditedFileData.Value != null)
                    {
                        new UpdateNonBindableElement(ElementType.ElementTypeTentwoFour, "imagesNone", "images");
                        // The temp file is named after the list key, so a picture keeps the same
                        // file across page rebuilds and is only written the first time.
                        imgURL = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
                        // Loops until GenerateImages.SyncComplete is true before the temp file is
                        // checked or written.
                        do
                        {
                        } while (!GenerateImages.SyncComplete);
                        if (!File.Exists(imgURL))
                        {
                            MemoryStream picData = new MemoryStream(value.EditedFileData.Value);
                            Image picImage = Image.FromStream(picData);
                            // For example, a 1100x400 image exceeds the 550 width, so
                            // ZoomImageToBounds is called with bounds 550 and 400 and the scaled
                            // image replaces the original.
                            if (picImage.Width > MAX_IMAGE_WIDTH || picImage.Height > MAX_IMAGE_HEIGHT)
                            {
                                Image resizePicImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(picData.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                                picImage.Dispose();
                                picImage = resizePicImage;
                            }
                            picImage.Save(imgURL);
                            // The width and height are read from the saved image, so they describe
                            // the scaled version when scaling happened.
                            imgWidth = picImage.Width.ToString();
                            imgHeight = picImage.Height.ToString();
                            picImage.Dispose();
                        }
                        else
                        {
                            // An existing file is only opened to read its size; it is not
                            // rewritten.
                            Image picImage = Image.FromFile(imgURL);
                            imgWidth = picImage.Width.ToString();
                            imgHeight = picImage.Height.ToString();
                            picImage.Dispose();
                        }
                    }

                    // Fields are joined with '?' in the order dog id, file path, width, height,
                    // which is the layout setupList splits apart.
                    return string.Format("{0}?{1}?{2}?{3}", dog.Id.ToString(), imgURL, imgWidth, imgHeight);
                },
                setupList,
           HTMLFormatType.HTMLFormatTypeFour, "images", MAX_IMAGE_HEIGHT.ToString(), ElementType.ElementTypeFive, null);
            _pedigree = new InsertPedigreeLink(ElementType.ElementTypeSeventeen, "DogPedigree", dog.Id.ToString());
            return DisplayWebPageResult.DisplayWebPageSuccess;
        }

        protected virtual void UpdateCategoryList()
        {
            // A dog with no category is titled with the dummy category name, for example "Other
            // Dogs in <dummy name> Category".
            new UpdateNonBindableElement(ElementType.ElementTypeTwenty, "catTitle", "Other Dogs in " +
                (dog.Category.Child == null ? DummyCategory.GetDummyCategoryName() : dog.Category.Child.Name.Value) + " Category");
            // The previous list is disposed before being replaced, since this runs again on each
            // redisplay.
            if (_updateDogCategoryList != null)
                _updateDogCategoryList.Dispose();
            _updateDogCategoryList = new BindableTemplateList<Dog, DogCategory>(dog.Category,
                currentSelectionInTemplate =>
                {
                    if (currentSelectionInTemplate != null)
                        return currentSelectionInTemplate.Members;
                    // The null selection stands for the dummy category: it is filled with every
                    // dog whose category is also null.
                    BindableDictionary<Guid, Dog> dogsInDummyCategory = new BindableDictionary<Guid, Dog>();
                    foreach (Dog dogInTemplate in DataStore.Dogs.Entities.Values)
                        if (dogInTemplate.Category.Child == currentSelectionInTemplate)
                            dogsInDummyCategory.Add(dogInTemplate.Id, dogInTemplate);
                    return dogsInDummyCategory;
                },
                (activeDogCategoryTemplateInfo, dogModified) =>
                {
                    // Tells the list whether a changed dog still belongs to the active category,
                    // by comparing its category to it.
                    if (dogModified.Category.Child == activeDogCategoryTemplateInfo)
                        return true;
                    return false;
                },
                (value, guid) =>
                {
                    // The dog on this page and dogs hidden from the website are left out of "Other
                    // Dogs" by returning null.
                    if (Equals(dog, value) || !value.ShowOnWebsite.Value)
                        return null;
                    return new BasicDogInfoContainer(value.Id.ToString(), value.GetDisplayName(), value.ShowOnWebsite.Value);
                },
                (value, subscribedDogChange, rtype) =>
                {
                    try
                    {
                        // Attaches or detaches the list's change handler on each member dog,
                        // depending on the registration type.
                        if (rtype == RegistrationType.Register)
                            value.Changed += subscribedDogChange;
                        else if (rtype == RegistrationType.Unregister)
                            value.Changed -= subscribedDogChange;
                    }
                    catch
                    {
                        //Something went wrong when registering or unregistering the event, we'll ignore it...
                    }
                },
                null,
                ElementType.ElementTypeTwelve, new DogListWebsiteInfo(string.Empty, "dogList", 0, HTMLFormatType.HTMLFormatTypeTwo));
        }

        private void ShowOnWebsite_ValueChanged(object sender, EventArgs e)
        {
            DisposeLocalEvents();
            // Showing the dog again rebuilds the full page; DisplayWebPage then sets
            // _nullTemplateInUse back to false.
            if (dog.ShowOnWebsite.Value)
            {
                //Switch back to use full template...
                DisplayWebPage();
                return;
            }

            // Hiding the dog swaps in the null handler, and _nullTemplateInUse becomes true so the
            // next DisposeLocalEvents releases that handler.
            _nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
            _nullTemplateDogWizard.DisplayWebPage();
            _nullTemplateInUse = !dog.ShowOnWebsite.Value;
        }

        private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
        {
            // A static menu list over all categories; it reads the global data store and no
            // per-page state.
            return new BindableListWithElementTypeAndDogList<DogCategory>(
                DataStore.DogCategories.Entities,
                (value, guid) =>
                {
                    // A category is listed as soon as one of its dogs is shown: with a hidden dog
                    // A and a shown dog B in it, the loop breaks on B and the category appears.
                    bool showCategory = false;
                    //First see if any dogs are being shown in the category
                    foreach (Dog tmpDog in DataStore.Dogs.Entities.Values)
                    {
                        if (value == tmpDog.Category.Child)
                        {
                            if (tmpDog.ShowOnWebsite.Value)
                            {
                                showCategory = true;
                                break;
                            }
                            else
                                showCategory = false;
                        }
                    }
                    if (showCategory)
                    {
                        return new BasicDogInfoContainer(value.Id.ToString(), value.Name.Value, true);
                    }
                    // A category with no dogs, or only hidden ones, returns null and is left out
                    // of the menu.
                    return null;
                },
                null,
                () =>
                {
                    // This extra entry is the dummy category, listed only when some dog with no
                    // category is shown on the website.
                    bool showDummyCategory = false;
                    //First see if any dogs not assigned to a category are being shown
                    foreach (Dog tmpDog in DataStore.Dogs.Entities.Values)
                    {
                        if (tmpDog.Category.Child == null && tmpDog.ShowOnWebsite.Value)
                        {
                            showDummyCategory = true;
                            break;
                        }
                    }
                    if (showDummyCategory)
                    {
                        return new BasicDogInfoContainer(DummyCategory.GetDummyGuid().ToString(), DummyCategory.GetDummyCategoryName(), true);
                    }
                    return null; 
                },
                ElementType.ElementTypeSix, new DogListWebsiteInfo("", htmlTag, 0, HTMLFormatType.HTMLFormatTypeTwo, false, LinkType.LinkTo));
        }

        private void DisposeLocalEvents()
        {
            // Whichever page is active is released; the else branch expects every binding that a
            // full DisplayWebPage call creates to exist.
            if (_nullTemplateInUse)
            {
                _nullTemplateDogWizard.UnRegisterEvents();
                _nullTemplateDogWizard = null;
            }
            else
            {
                // Query data and the force flag are cleared along with the bindings, so a rebuilt
                // page starts without a pending forced update.
                _queryDetails = null;
                _forceUpdate = false;
                _registeredDogName.Dispose();
                _description.Dispose();
                _dateOfBirth.Dispose();
                _dateOfDeath.Dispose();
                _owners.Dispose();
                _breeders.Dispose();
                _offsprings.Dispose();
                _pictures.Dispose();
                _parents.Dispose();
                _updateDogCategoryList.Dispose();
                _updateCategoryMenu.Dispose();
                CatTemplateUserSpecificWebSiteSettings.Dispose();
            }
        }

        public override void UnRegisterEvents()
        {
            // With no dog, no handlers were ever attached, so there is nothing to release.
            if (dog == null)
                return;
            DisposeLocalEvents();
            if (isSubscribedToShowOnWebsite)
            {
                // Clearing the flag lets a later DisplayWebPage attach the dog handlers again.
                isSubscribedToShowOnWebsite = false;
                dog.ShowOnWebsite.ValueChanged -= ShowOnWebsite_ValueChanged;
                dog.Category.Changed -= CurrentDogCategoryChanged;
            }
        }

        public override void SetEntity(IEntity e)
        {
            // A non-Dog entity sets dog to null, which makes DisplayWebPage do nothing.
            dog = e as Dog;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            // Any query info marks the page for a forced update until the next DisposeLocalEvents.
            _forceUpdate = true;
             _queryDetails = qInfo;
        }

        public override void Update()
        {

        }

        public override string UploadFileName
        {
            // For example, a dog id of 1234…-… gives "GUID.1234…-….html".
            get { return "GUID." + dog.Id.ToString() + ".html"; }
        }

        public override IEntity GetEntity()
        {
            return dog;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Two handlers are equal only when the other one is an AddDogWizardHandler (or
            // subclass) whose entity is the same dog.
            if (dog == null || iPageHandler == null || !(iPageHandler is AddDogWizardHandler))
                return false;
            return dog.Equals(iPageHandler.GetEntity() as Dog);
        }

        public override bool ForceUpdate()
        {
            return _forceUpdate;
        }

        /// <summary>
        /// Turns one picture string from the picture binding into entries in the image and setup
        /// lists.
        /// </summary>
        private static void setupList(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, string linkQuery)
        {
            string imgURL = null;
            string imgQueryStr = string.Empty;
            string imgWidth = string.Empty;
            string imgHeight = string.Empty;
            if (imageStr != null)
            {
                // The parts are [0] dog id, [1] file path, [2] width, [3] height, matching the
                // string built in DisplayWebPage.
                string[] attrList = imageStr.Split('?');
                imgURL = attrList[1];
                imageList.Add(imgURL);
                imgQueryStr = string.Format("{0}?{1}", attrList[0], attrList[1]);
                imgWidth = attrList[2];
                imgHeight = attrList[3];
            }
            // With imageCount 0 this adds "1^^dogId?path^w^h^setupImageNav"; a null imageStr still
            // adds an entry, with empty query, width and height.
            imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}^{5}", imageCount + 1, "", imgQueryStr, imgWidth, imgHeight, "setupImageNav"));
        }
    }
}
