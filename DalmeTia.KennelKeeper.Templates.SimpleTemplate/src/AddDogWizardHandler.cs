/*
 * Builds and tears down the bindings that render one dog's page in the simple website template.
 * The constructor takes the dog from whichever of three wizard types it receives. DisplayWebPage
 * subscribes once to the dog's ShowOnWebsite flag. When the flag is off, it hands the dog to an
 * AddDogWizardNullHandler. Otherwise it goes to dog.htm, refreshes the shared website settings and
 * the all-dogs dropdown, and creates one bindable element per page field.
 * ShowOnWebsite_ValueChanged disposes whichever set is current before building the other, and
 * UnRegisterEvents disposes everything and drops the flag subscription.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class AddDogWizardHandler : DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Pictures wider than MAX_IMAGE_WIDTH or taller than MAX_IMAGE_HEIGHT are scaled with
        /// ImageUtility.ZoomImageToBounds before being saved. The width is also passed to the
        /// pictures binding.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 620;
        private const int MAX_IMAGE_HEIGHT = 510;
        #region Variables

        #region BaseClasses
        /// <summary>
        /// Entity whose page is rendered, set by the constructor or SetEntity; while it is null,
        /// DisplayWebPage returns None and builds nothing.
        /// </summary>
        protected Dog dog;
        #endregion

        #region Condition Based Stuff

        #region Template Data
        /// <summary>
        /// The binding fields below are recreated on every full DisplayWebPage and released in
        /// DisposeLocalEvents; they stay null until the dog has been displayed with ShowOnWebsite
        /// on.
        /// </summary>
        private BindableElement<string> _prefix;
        private BindableElement<string> _registeredName;
        private BindableElement<string> _suffix;

        private BindableElement<string> _description;

        private BindableElement<DateTime?> _dateOfBirth;
        private BindableElement<DateTime?> _dateOfDeath;

        private BindableListWithElementType<Person> _owners;
        private BindableListWithElementType<Person> _breeders;

        private BindableListWithElementTypeAndDogList<Dog> _offsprings;

        private BindableElementDisplayParents<Dog, Dog> _parents;

        private BindableAllDogsList<Dog> _updateDogList;
        private BindableListWithElementType<DogPicture> _pictures;

        private InsertPedigreeLink _pedigree;
        #endregion

        /// <summary>
        /// Set by QueryInfo and reset to null by DisposeLocalEvents.
        /// </summary>
        private QueryInfoData _queryDetails = null;
        /// <summary>
        /// Value returned by ForceUpdate: true after QueryInfo, back to false once the bindings are
        /// disposed.
        /// </summary>
        private bool _forceUpdate = false;

        #region Alternate Null Template
        /// <summary>
        /// True while the dog is hidden from the website and _nullTemplateDogWizard owns the page;
        /// DisposeLocalEvents uses it to decide which set of resources to release.
        /// </summary>
        private bool _nullTemplateInUse = false;
        private IPageHandler _nullTemplateDogWizard;
        #endregion

        #endregion

        #region Local Event Handling
        /// <summary>
        /// Keeps DisplayWebPage from adding the ShowOnWebsite handler again on each call; cleared
        /// by UnRegisterEvents.
        /// </summary>
        private bool isSubscribedToShowOnWebsite = false;
        #endregion

        #endregion

        /// <summary>
        /// Exact runtime types are compared, so a subclass of these wizards is not matched. A null
        /// or unrecognised wizard leaves dog null.
        /// </summary>
        public AddDogWizardHandler(IWizard wiz)
        {
            if (wiz != null)
            {
                if (wiz.GetType() == typeof(AddDogWizard))
                {
                    dog = ((AddDogWizard)wiz).Dog;
                }
                else if (wiz.GetType() == typeof(EditDogWizard))
                {
                    dog = ((EditDogWizard)wiz).Dog;
                }
                else if (wiz.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>))
                {
                    // For the picture wizard, the dog is reached through the picture's Dog.Child.
                    dog = ((AdjustPictureDimensionsWizard<DogPicture, Dog>)wiz).EntityPicture.Dog.Child;
                }
            }
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            #region Domain Controller
            // Returns None for a missing dog, None after handing off to the null template, and
            // Updated once all bindings are built.
            if (dog == null) return DisplayWebPageResult.None;
            #endregion

            #region Check if Applicable to Template an Alternate
            if (!isSubscribedToShowOnWebsite)
            {
                isSubscribedToShowOnWebsite = true;
                dog.ShowOnWebsite.ValueChanged += new EventHandler<EventArgs>(ShowOnWebsite_ValueChanged);
            }
            // Example: ShowOnWebsite false makes _nullTemplateInUse true, so only the null handler
            // renders and none of the bindings below are created.
            _nullTemplateInUse = !dog.ShowOnWebsite.Value;
            if (_nullTemplateInUse == true)
            {
                _nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
                _nullTemplateDogWizard.DisplayWebPage();
                return DisplayWebPageResult.None;
            }
            #endregion

            #region Dog Object is Displayed on Website
            // Navigation to dog.htm comes before the settings refresh and binding creation below.
            updateWeb.GoToUrl("dog.htm");

            // Refreshes the shared kennel information and website settings bindings on this page.
            SimpleTemplateUserSpecificWebSiteSettings.Update();
            // Rebuilds the dropdown of all website dogs each time the page is shown, because
            // DisposeLocalEvents disposes the previous list.
            UpdateDogList();

            #region Template Data
            // Adds a trailing space to a non-empty prefix, so "Ch." becomes "Ch. " ahead of the
            // registered name; a null or empty prefix passes through unchanged.
            _prefix = new BindableElement<string>(ElementType.Kennel, "Prefix", dog.Prefix, new FormatHtml<string>(delegate(string value)
            {
                string returnString = value;
                if (!string.IsNullOrEmpty(value))
                {
                    returnString = string.Format("{0} ", returnString);
                }
                return returnString;
            }));
            _registeredName = new BindableElement<string>(ElementType.Kennel, "RegisteredName", dog.RegisteredName);
            // Mirrors the prefix formatter with a leading space, so a suffix "JW" renders as "
            // JW"; null or empty passes through.
            _suffix = new BindableElement<string>(ElementType.Kennel, "Suffix", dog.Suffix, new FormatHtml<string>(delegate(string value)
            {
                string returnString = value;
                if (!string.IsNullOrEmpty(value))
                {
                    returnString = string.Format(" {0}", returnString);
                }
                return returnString;
            }));

            _description = new BindableElement<string>(ElementType.Text, "DogSummary", dog.Description);

            // When a date is present and ShowDob is on, the formatter creates an
            // UpdateNonBindableElement for the DOBNone/DOB pair. The date is formatted with the
            // current culture's month name, e.g. 5 March 2010 becomes "March 05, 2010". A null
            // date formats to an empty string.
            _dateOfBirth = new BindableElement<DateTime?>(ElementType.Generic,
                "DOB",
                "Date of Birth: ",
                dog.DateOfBirth,
                new FormatHtml<DateTime?>(delegate(DateTime? value)
                {
                    if (value.HasValue && SimpleTemplateDataStore.WebSiteSettings.ShowDob.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "DOBNone", "DOB");
                    }
                    return string.Format("{0:MMMM dd, yyyy}", value);
                }));
            // Same scheme as date of birth, gated by ShowDod and using the DODNone/DOD pair.
            _dateOfDeath = new BindableElement<DateTime?>(ElementType.Generic,
                "DOD",
                "Date of Death: ",
                dog.DateOfDeath,
                new FormatHtml<DateTime?>(delegate(DateTime? value)
                {
                    if (value.HasValue && SimpleTemplateDataStore.WebSiteSettings.ShowDod.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "DODNone", "DOD");
                    }
                    return string.Format("{0:MMMM dd, yyyy}", value);
                }));

            // Each owner renders as its DisplayName, or an empty string for a null entry. A
            // non-empty name with ShowOwners on triggers the ownedNone/owned update. The second
            // delegate returns the CLEARENTRY marker, and the third creates the reverse
            // owned/ownedNone update.
            _owners = new BindableListWithElementType<Person>("owned",
                dog.Owners,
                "Owned by: ",
                delegate(Person value, Guid guid)
                {
                    string outString = string.Empty;
                    if (value != null) { outString = value.DisplayName.Value; }
                    if (!string.IsNullOrEmpty(outString) && SimpleTemplateDataStore.WebSiteSettings.ShowOwners.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "ownedNone", "owned");
                    }
                    return outString;
                },
                delegate()
                {
                    return "CLEARENTRY";
                },
                delegate()
                {
                    new UpdateNonBindableElement(ElementType.Clearable, "owned", "ownedNone");
                },
                HTMLFormatType.Passthrough,
                ElementType.Generic
            );
            // Same structure as owners, gated by ShowBreeders and using the bredNone/bred pair.
            _breeders = new BindableListWithElementType<Person>("bred",
                dog.Breeders,
                "Bred by: ",
                delegate(Person value, Guid guid)
                {
                    string outString = string.Empty;
                    if (value != null) { outString = value.DisplayName.Value; }
                    if (!string.IsNullOrEmpty(outString) && SimpleTemplateDataStore.WebSiteSettings.ShowBreeders.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "bredNone", "bred");
                    }
                    return outString;
                },
                delegate()
                {
                    return "CLEARENTRY";
                },
                delegate()
                {
                    new UpdateNonBindableElement(ElementType.Clearable, "bred", "bredNone");
                },
                HTMLFormatType.Passthrough,
                ElementType.Generic
            );

            // Each offspring becomes a BasicDogInfoContainer keyed by the guid the list supplies,
            // carrying its display name and its own ShowOnWebsite flag. A non-null offspring with
            // ShowOffspring on triggers the offDispNone/offDisp update.
            _offsprings = new BindableListWithElementTypeAndDogList<Dog>(
                dog.Offspring,
                delegate(Dog value, Guid guid)
                {
                    if (value != null && SimpleTemplateDataStore.WebSiteSettings.ShowOffspring.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "offDispNone", "offDisp");
                    }
                    string displayName = value.GetDisplayName();

                    return new BasicDogInfoContainer(guid.ToString(), displayName, value.ShowOnWebsite.Value);
                },
                ElementType.Settings,
                new DogListWebsiteInfo("offTitle", "offsprings", HTMLFormatType.Passthrough)
            );

            // Sire and dam are handled identically, keyed by the parent's Id. A null parent yields
            // a null container. The parDispNone/parDisp update only happens for a non-null parent
            // while ShowParents is on.
            _parents = new BindableElementDisplayParents<Dog, Dog>(
                dog.Sire,
                dog.Dam,
                delegate(Dog value, ParentType pType)
                {
                    BasicDogInfoContainer outputType = null;
                    if (pType == ParentType.Sire)
                    {
                        if (value != null)
                        {
                            string displayName = value.GetDisplayName();
                            outputType = new BasicDogInfoContainer(value.Id.ToString(), displayName, value.ShowOnWebsite.Value);
                        }
                    }
                    else if (pType == ParentType.Dam)
                    {
                        if (value != null)
                        {
                            string displayName = value.GetDisplayName();
                            outputType = new BasicDogInfoContainer(value.Id.ToString(), displayName, value.ShowOnWebsite.Value);
                        }
                    }

                    if (outputType != null && SimpleTemplateDataStore.WebSiteSettings.ShowParents.Value)
                    {
                        new UpdateNonBindableElement(ElementType.Clearable, "parDispNone", "parDisp");
                    }
                    return outputType;
                },
                ElementType.Both,
                new DogListWebsiteInfo("parTitle", "parents", HTMLFormatType.Passthrough)
            );

            // The first delegate turns each picture into "dogId?path?width?height", caching a JPEG
            // named after the list guid in the temp folder. For dog D and guid G this gives
            // something like "D?<temp>G.jpg?620?465". A picture without edited data gives "D???".
            _pictures = new BindableListWithElementType<DogPicture>("Images",
                dog.DogPictures,
                delegate(DogPicture value, Guid guid)
                {
                    string linkQuery = string.Empty;
                    string imageWidth = string.Empty;
                    string imageHeight = string.Empty;
                    if (value.EditedFileData.Value != null)
                    {
                        linkQuery = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);

                        while (GenerateImages.SyncComplete == false) ;
                        // With no cached file, the image is decoded, scaled into bounds if either
                        // side is too large, and saved. Its width and height are then read from
                        // the saved, possibly scaled, image.
                        if (!File.Exists(linkQuery))
                        {
                            MemoryStream ms = new MemoryStream(value.EditedFileData.Value);
                            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                            if (image.Width > MAX_IMAGE_WIDTH || image.Height > MAX_IMAGE_HEIGHT)
                            {
                                System.Drawing.Image image2 = System.Drawing.Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                                // The original image is disposed before its reference is replaced
                                // by the scaled copy.
                                image.Dispose();
                                image = image2;
                            }
                            image.Save(linkQuery);

                            imageWidth = image.Width.ToString();
                            imageHeight = image.Height.ToString();
                            image.Dispose();
                        }
                        else
                        {
                            // With an existing cached file, it is reused unchanged and only its
                            // dimensions are read.
                            System.Drawing.Image image = System.Drawing.Image.FromFile(linkQuery);

                            imageWidth = image.Width.ToString();
                            imageHeight = image.Height.ToString();
                            image.Dispose();
                        }
                    }
                    return string.Format("{0}?{1}?{2}?{3}", dog.Id.ToString(), linkQuery, imageWidth, imageHeight);
                },
                delegate(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, string linkQuery)
                {
                    string retrievedLink = null;
                    string imageSrc = string.Empty;
                    string imageWidth = string.Empty;
                    string imageHeight = string.Empty;
                    if (imageStr != null)
                    {
                        string[] splitQuery = imageStr.Split('?');

                        retrievedLink = splitQuery[1];
                        imageList.Add(retrievedLink);

                        imageSrc = string.Format("{0}?{1}", splitQuery[0], splitQuery[1]);
                        imageWidth = splitQuery[2];
                        imageHeight = splitQuery[3];
                    }

                    imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "work_image", imageSrc, imageWidth, imageHeight));
                },
                HTMLFormatType.UpdateDiv,
                "Images",
                MAX_IMAGE_WIDTH.ToString(),
                ElementType.Images,
                null
            );

            // Pedigree link element keyed by the dog's Id.
            _pedigree = new InsertPedigreeLink(ElementType.Int, "DogPedigree", dog.Id.ToString());

            #endregion

            return DisplayWebPageResult.Updated;

            #endregion
        }

        /// <summary>
        /// Builds the dropdown from every dog in DataStore.Dogs whose ShowOnWebsite is true, keyed
        /// by Id, and the change filter always accepts. This page's own dog yields null from the
        /// item delegate. The subscription delegate attaches or detaches each dog's Changed
        /// handler, swallowing any exception. The last delegate supplies the "select" entry showing
        /// the current dog's name.
        /// </summary>
        private void UpdateDogList()
        {
            #region Build Bindable List of Dogs
            _updateDogList = new BindableAllDogsList<Dog>(DataStore.Dogs,
                delegate(ICollection<Dog> values)
                {
                    BindableDictionary<Guid, Dog> dictDogs = new BindableDictionary<Guid, Dog>();
                    foreach (Dog currDog in values)
                    {
                        if (currDog.ShowOnWebsite.Value)
                            dictDogs.Add(currDog.Id, currDog);
                    }
                    return dictDogs;
                },
                delegate(Dog currentTemplate, Dog dogModified)
                {
                    return true;
                },
                delegate(Dog value, Guid guid)
                {
                    if (dog.Id.Equals(guid))
                    {
                        return null;
                    }
                    string displayName = string.Format("{0}", value.GetDisplayName());
                    return new BasicDogInfoContainer(guid.ToString(), displayName, value.ShowOnWebsite.Value);
                },
                delegate(Dog value, EventHandler<EntityEventArgs<Dog>> subscribedDogChange, RegistrationType rtype)
                {
                    try
                    {
                        if (rtype == RegistrationType.Add)
                        {
                            value.Changed += subscribedDogChange;
                        }
                        else if (rtype == RegistrationType.Remove)
                        {
                            value.Changed -= subscribedDogChange;
                        }
                    }
                    catch
                    {
                    }
                },
                delegate()
                {
                    string displayName = string.Format("{0}", dog.GetDisplayName());
                    return new BasicDogInfoContainer("select", displayName, dog.ShowOnWebsite.Value);
                },
                ElementType.Category,
                new DogListWebsiteInfo("", "dogs", 1, HTMLFormatType.Dropdown)
            );
            #endregion
        }

        /// <summary>
        /// Disposing first stops the old bindings or the null handler from working on the page
        /// before the other set is built. Flag on runs the full DisplayWebPage again. Flag off
        /// builds a null handler and sets _nullTemplateInUse true, so the next dispose releases
        /// that handler rather than the bindings.
        /// </summary>
        void ShowOnWebsite_ValueChanged(object sender, EventArgs e)
        {
            DisposeLocalEvents();

            if (dog.ShowOnWebsite.Value)
            {
                DisplayWebPage();
            }
            else
            {
                _nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
                _nullTemplateDogWizard.DisplayWebPage();
                _nullTemplateInUse = !dog.ShowOnWebsite.Value;
            }
        }

        /// <summary>
        /// Expects DisplayWebPage to have built either the null handler or the full set of
        /// bindings. _nullTemplateInUse selects which set is released.
        /// </summary>
        private void DisposeLocalEvents()
        {
            if (_nullTemplateInUse)
            {
                /* When the Null Template is in use, there is no declared variables for this handler. Just
                 * Unregister the handler, remove it and move on. */
                _nullTemplateDogWizard.UnRegisterEvents();
                _nullTemplateDogWizard = null;
                return;
            }

            // Unregisters the shared kennel information and website settings handlers.
            SimpleTemplateUserSpecificWebSiteSettings.Dispose();
            // Resets the query state so ForceUpdate reports false after teardown.
            _queryDetails = null;
            _forceUpdate = false;
            _updateDogList.Dispose();

            _prefix.Dispose();
            _registeredName.Dispose();
            _suffix.Dispose();
            _description.Dispose();
            _dateOfBirth.Dispose();
            _dateOfDeath.Dispose();
            _owners.Dispose();
            _breeders.Dispose();
            _offsprings.Dispose();
            _parents.Dispose();
            _pictures.Dispose();
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal on target
        /// and method.
        /// </summary>
        public override void UnRegisterEvents()
        {
            DisposeLocalEvents();

            if (isSubscribedToShowOnWebsite)
            {
                dog.ShowOnWebsite.ValueChanged -= new EventHandler<EventArgs>(ShowOnWebsite_ValueChanged);
            }
            isSubscribedToShowOnWebsite = false;
        }

        public override void SetEntity(IEntity e)
        {
            // A non-Dog entity leaves dog null, so the next DisplayWebPage returns None; existing
            // bindings are not disposed here.
            dog = e as Dog;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            // Makes ForceUpdate return true until the next DisposeLocalEvents.
            _forceUpdate = true;
            _queryDetails = qInfo;
        }

        public override void Update()
        {
        }

        public override string UploadFileName
        {
            // Yields "GUID.<dog Id>.html" and needs dog to be set.
            get { return "GUID." + this.dog.Id.ToString() + ".html"; }
        }

        public override IEntity GetEntity()
        {
            return dog;
        }

        /// <summary>
        /// True only for another AddDogWizardHandler whose entity equals this dog; false while this
        /// dog is null.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (dog == null
                || iPageHandler == null
                || iPageHandler is AddDogWizardHandler == false
                )
            {
                return false;
            }
            return dog.Equals(iPageHandler.GetEntity() as Dog);
        }

        public override bool ForceUpdate()
        {
            return _forceUpdate;
        }
    }
}
