/*
 * Builds and maintains the web page preview for a single dog while it is being added or edited.
 * DisplayWebPage navigates to the dog page template and creates one bindable element per dog
 * property, such as names, dates, owners, offspring, parents, pictures and a category navigation
 * list. If the dog is not marked to show on the website, DisplayWebPage hands the work to an
 * AddDogWizardNullHandler instead. A subscription to the dog's ShowOnWebsite value tears down
 * whichever set of bindings is active and rebuilds the other whenever that flag flips. Picture
 * entries are encoded as '?'-separated strings that AddImageItem splits back into per-image setup
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class AddDogWizardHandler : DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Pictures larger than 488 by 366 in either dimension are scaled down before being cached,
        /// and the width is also handed to the picture list as its size setting.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 488;
        private const int MAX_IMAGE_HEIGHT = 366;

        /// <summary>
        /// The dog being shown. It stays null when the constructor receives a wizard it does not
        /// recognise, and every page operation then becomes a no-op or returns false.
        /// </summary>
        protected Dog dog;
        protected BindableTemplateList<Dog, DogCategory> _updateDogCategoryList;
        /// <summary>
        /// Set by QueryInfo and cleared by DisposeLocalEvents. It supplies the picture link query
        /// and upload mode used when the picture list is built, and it drives UploadFileName.
        /// </summary>
        private QueryInfoData _queryDetails;
        private bool _forceUpdate;
        private InsertPedigreeLink _pedigree;

        private BindableElement<String> _prefix;
        private BindableElement<String> _registeredName;
        private BindableElement<String> _suffix;
        private BindableElement<String> _description;
        private BindableElement<Nullable<DateTime>> _dateOfBirth;
        private BindableElement<Nullable<DateTime>> _dateOfDeath;
        private BindableListWithElementType<Person> _owners;
        private BindableListWithElementType<Person> _breeders;
        private BindableListWithElementTypeAndDogList<Dog> _offsprings;
        private BindableListWithElementType<DogPicture> _pictures;
        private BindableElementDisplayParents<Dog, Dog> _parents;

        /// <summary>
        /// True while the null handler, rather than this class's own bindings, is rendering the
        /// page. DisposeLocalEvents uses it to decide which set of resources to release.
        /// </summary>
        private bool _nullTemplateInUse;
        private IPageHandler _nullTemplateDogWizard;
        /// <summary>
        /// Guards against adding ShowOnWebsite_ValueChanged more than once across repeated
        /// DisplayWebPage calls.
        /// </summary>
        private bool isSubscribedToShowOnWebsite;


        public AddDogWizardHandler( IWizard wiz )
        {
            // The wizard types are matched with exact GetType comparisons, so a subclass of any of
            // them leaves dog null. For the picture-dimensions wizard, the dog is taken from the
            // picture's Dog link.
            if( wiz != null )
            {
                if( wiz.GetType() == typeof( AddDogWizard ) )
                {
                    this.dog = (( AddDogWizard )wiz).Dog;
                }
                else if( wiz.GetType() == typeof( EditDogWizard ) )
                {
                    this.dog = (( EditDogWizard )wiz).Dog;
                }
                else if( wiz.GetType() == typeof( AdjustPictureDimensionsWizard<DogPicture, Dog> ) )
                {
                    this.dog = (( AdjustPictureDimensionsWizard<DogPicture, Dog> )wiz).EntityPicture.Dog.Child;
                }
            }
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            if( dog == null )
            {
                return DisplayWebPageResult.NoAction;
            }

            // Subscribes only on the first call, so that rebuilding the page after a flag change
            // does not stack duplicate handlers.
            if( isSubscribedToShowOnWebsite == false )
            {
                isSubscribedToShowOnWebsite = true;
                dog.ShowOnWebsite.ValueChanged += new EventHandler<EventArgs>( ShowOnWebsite_ValueChanged );
            }

            // The flag is recomputed on every call, so a rebuild triggered by ShowOnWebsite
            // turning true resets it to false.
            _nullTemplateInUse = ( dog.ShowOnWebsite.Value == false );

            if( _nullTemplateInUse == true )
            {
                _nullTemplateDogWizard = new AddDogWizardNullHandler( dog );
                _nullTemplateDogWizard.DisplayWebPage();
                return DisplayWebPageResult.NoAction;
            }

            // The template page is loaded before any bindable is created, presumably so each
            // element's constructor can find its target element by id on that page.
            updateWeb.GoToUrl( "newdog.html" );

            CatTemplateUserSpecificWebSiteSettings.Update();

            _prefix = new BindableElement<string>( ElementType.Title, "Prefix", dog.Prefix );
            _registeredName = new BindableElement<string>( ElementType.Title, "RegisteredName", dog.RegisteredName );
            _suffix = new BindableElement<string>( ElementType.Title, "Suffix", dog.Suffix );
            UpdateCategoryList();
            _description = new BindableElement<string>( ElementType.Paragraph, "DogSummary", dog.Description );
            _dateOfBirth = new BindableElement<DateTime?>( ElementType.Caption, "DOB", "Date of Birth: ", dog.DateOfBirth, delegate( DateTime? value )
            {
                return String.Format( "{0:MMMM dd, yyyy}", value );
            } );
            _dateOfDeath = new BindableElement<DateTime?>( ElementType.Caption, "DOD", "Date of Death: ", dog.DateOfDeath, delegate( DateTime? value )
            {
                return String.Format( "{0:MMMM dd, yyyy}", value );
            } );
            // Each owner is shown by display name, and a null person yields an empty string. The
            // second delegate supplies the marker text used for the empty-list case.
            _owners = new BindableListWithElementType<Person>( "owned", dog.Owners, "Owned by: ", delegate( Person value, Guid guid )
            {
                String returnVal = String.Empty;
                if( value != null )
                {
                    returnVal = value.DisplayName.Value;
                }
                return returnVal;
            }, delegate()
            {
                return "CLEARENTRY";
            },
            null,
            HTMLFormatType.OverwriteExisting,
            ElementType.Caption );
            _breeders = new BindableListWithElementType<Person>( "bred", dog.Breeders, "Bred by: ", delegate( Person value, Guid guid )
            {
                String returnVal = String.Empty;
                if( value != null )
                {
                    returnVal = value.DisplayName.Value;
                }
                return returnVal;
            }, delegate()
            {
                return "CLEARENTRY";
            },
            null,
            HTMLFormatType.OverwriteExisting,
            ElementType.Caption );
            // An offspring's display name is its prefix, registered name and suffix joined by
            // single spaces. For example, "Ch", "Spot" and "" give "Ch Spot ".
            _offsprings = new BindableListWithElementTypeAndDogList<Dog>( dog.Offspring, delegate( Dog value, Guid guid )
            {
                String dogname = String.Format( "{0} {1} {2}",
                    value.Prefix.Value,
                    value.RegisteredName.Value,
                    value.Suffix.Value );

                return new BasicDogInfoContainer( guid.ToString(), dogname, value.ShowOnWebsite.Value );
            },
            ElementType.UpdateBars,
            new DogListWebsiteInfo( "offTitle", "offsprings", 0, HTMLFormatType.InsertAtEndOfExisting ) );
            // Both parent branches build the same container from the dog's Id. A null parent, or
            // any other ParentType, yields null.
            _parents = new BindableElementDisplayParents<Dog, Dog>( dog.Sire, dog.Dam, delegate( Dog value, ParentType pType )
            {
                BasicDogInfoContainer returnVal = null;
                if( ( pType == ParentType.Father ) &&
                    ( value != null ) )
                {
                    String name = String.Format( "{0} {1} {2}",
                            value.Prefix.Value,
                            value.RegisteredName.Value,
                            value.Suffix.Value );

                    returnVal = new BasicDogInfoContainer( value.Id.ToString(), name, value.ShowOnWebsite.Value );
                }
                else if( ( pType == ParentType.Mother ) &&
                    ( value != null ) )
                {
                    String name = String.Format( "{0} {1} {2}",
                            value.Prefix.Value,
                            value.RegisteredName.Value,
                            value.Suffix.Value );

                    returnVal = new BasicDogInfoContainer( value.Id.ToString(), name, value.ShowOnWebsite.Value );
                }
                return returnVal;
            },
            ElementType.UpdateParents,
            new DogListWebsiteInfo( "parTitle", "parents", 0, HTMLFormatType.InsertAtEndOfExisting ) );

            // Each picture becomes "dogId?imagePath?width?height", which AddImageItem splits on
            // '?'. When a picture has no edited data, the path, width and height stay empty.
            _pictures = new BindableListWithElementType<DogPicture>( "img_pic", dog.DogPictures, delegate( DogPicture value, Guid guid )
            {
                String biggerImagePath = String.Empty;
                String picWidth = String.Empty;
                String picHeight = String.Empty;
                                
                if( value.EditedFileData.Value != null )
                {
                    // The cache file is named after the dictionary key for the picture, so a later
                    // call for the same key reuses the file and only re-reads its dimensions.
                    biggerImagePath = System.IO.Path.GetTempPath() + guid + ".jpg";
                    
                    // Spins until GenerateImages.SyncComplete is true before checking for or
                    // writing the cached file.
                    while( GenerateImages.SyncComplete == false )
                    { }
                    
                    if( System.IO.File.Exists( biggerImagePath ) == false )
                    {
                        System.IO.MemoryStream ms = new System.IO.MemoryStream( value.EditedFileData.Value );

                        System.Drawing.Image picture = System.Drawing.Image.FromStream( ms );

                        // For example, a 1000 by 500 picture exceeds both limits, so its bytes are
                        // passed to ImageUtility.ZoomImageToBounds with 488 and 366. The reported
                        // width and height are then taken from the replacement image.
                        if( picture.Width > MAX_IMAGE_WIDTH || picture.Height > MAX_IMAGE_HEIGHT )
                        {                            
                            System.Drawing.Image bounded = System.Drawing.Image.FromStream( new System.IO.MemoryStream( ImageUtility.ZoomImageToBounds( ms.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT ) ) );
                        
                            picture.Dispose();
                            picture = bounded;
                        }

                        picture.Save( biggerImagePath );
                        picWidth = picture.Width.ToString();
                        picHeight = picture.Height.ToString();

                        picture.Dispose();
                    }
                    else
                    {
                        System.Drawing.Image picture = System.Drawing.Image.FromFile( biggerImagePath );
                        picWidth = picture.Width.ToString();
                        picHeight = picture.Height.ToString();

                        picture.Dispose();
                    }
                }

                return String.Format( "{0}?{1}?{2}?{3}", new Object[] { dog.Id.ToString(), biggerImagePath, picWidth, picHeight } );
            }, new MultiImageSetupWithUpload<DogPicture>( AddImageItem ),
            null,
            delegate()
            {
                // This runs when the picture list needs clearing. It constructs an update for the
                // "img_pic" element with empty HTML and does not keep the object.
                new UpdateNonBindableElement( ElementType.NonBindableHtml, "img_pic", "" );
            },
            HTMLFormatType.WithinParentElement,
            "work-image-navigation",
            MAX_IMAGE_WIDTH.ToString(),
            ElementType.Image,
            (_queryDetails == null) ? null : _queryDetails.Query,
            (_queryDetails == null) ? false : _queryDetails.UploadMode );

            _pedigree = new InsertPedigreeLink( ElementType.PedigreeLink, "DogPedigree", dog.Id.ToString() );

            return DisplayWebPageResult.Success;
        }

        /// <summary>
        /// This is virtual so that a derived handler can supply its own category navigation list.
        /// It relies on dog being non-null and is called from DisplayWebPage after the title
        /// elements have been created.
        /// </summary>
        protected virtual void UpdateCategoryList()
        {
            _updateDogCategoryList = new BindableTemplateList<Dog, DogCategory>( dog.Category,
                delegate( DogCategory currentSelectionInTemplate )
                {
                    // With a selected category, its Members are listed. With no selection, all
                    // dogs in DataStore whose Category link is also null are collected instead.
                    if( currentSelectionInTemplate != null )
                    {
                        return currentSelectionInTemplate.Members;
                    }
                    else
                    {
                        BindableDictionary<Guid, Dog> dogList = new BindableDictionary<Guid, Dog>();

                        foreach( Dog candidate in DataStore.Dogs.Entities.Values )
                        {
                            if( candidate.Category.Child == currentSelectionInTemplate )
                            {
                                dogList.Add( candidate.Id, candidate );
                            }
                        }

                        return dogList;
                    }
                },
                delegate( DogCategory activeDogCategoryTemplateInfo, Dog dogModified )
                {
                    if( dogModified.Category.Child == activeDogCategoryTemplateInfo )
                    {
                        return true;
                    }

                    return false;
                },
                delegate( Dog value, Guid guid )
                {
                    // Returns null for the dog being edited and for dogs hidden from the website,
                    // which leaves them out of the navigation entries.
                    if( dog.Equals( value ) || (!value.ShowOnWebsite.Value) )
                    {
                        return null;
                    }

                    String name = String.Format( "{0} {1} {2}",
                    value.Prefix.Value,
                    value.RegisteredName.Value,
                    value.Suffix.Value );


                    return new BasicDogInfoContainer( value.Id.ToString(), name, value.ShowOnWebsite.Value );
                },
                delegate( Dog value, System.EventHandler<EntityEventArgs<Dog>> subscribedDogChange, RegistrationType rtype )
                {
                    try
                    {
                        if( rtype == RegistrationType.Register )
                        {
                            value.Changed += subscribedDogChange;
                        }
                        else if( rtype == RegistrationType.UnRegister )
                        {
                            value.Changed -= subscribedDogChange;
                        }
                    }
                    catch
                    { }
                },
                delegate()
                {
                    String dogname = String.Format( "{0} {1} {2}",
                        dog.Prefix.Value,
                        dog.RegisteredName.Value,
                        dog.Suffix.Value );

                    return new BasicDogInfoContainer( "select", dogname, dog.ShowOnWebsite.Value );
                },
                ElementType.UpdateCategory,
                new DogListWebsiteInfo( "", "portfolioNav", 0, HTMLFormatType.InsertAtEndOfExisting ) );
        }

        /// <summary>
        /// Runs when the dog's ShowOnWebsite value changes. It releases the current bindings first
        /// so that the two renderers are never active together.
        /// </summary>
        void ShowOnWebsite_ValueChanged( object sender, EventArgs e )
        {
            DisposeLocalEvents();

            if( dog.ShowOnWebsite.Value == true )
            {
                // DisplayWebPage sees the flag as true, so it rebuilds the full template bindings
                // and clears _nullTemplateInUse.
                this.DisplayWebPage();
                return;
            }

            _nullTemplateDogWizard = new AddDogWizardNullHandler( dog );
            _nullTemplateDogWizard.DisplayWebPage();
            // After the swap above, this evaluates to true and marks the null handler as the
            // active renderer.
            _nullTemplateInUse = ( dog.ShowOnWebsite.Value == false );
        }

        /// <summary>
        /// In the null-template case, only the null handler is unregistered. Otherwise, every
        /// bindable created by DisplayWebPage is disposed, so those fields must already have been
        /// built by an earlier call that reached the full template. It also resets the query state,
        /// which makes ForceUpdate return false again.
        /// </summary>
        private void DisposeLocalEvents()
        {
            if( _nullTemplateInUse == true )
            {
                _nullTemplateDogWizard.UnRegisterEvents();
                _nullTemplateDogWizard = null;
                return;
            }

            this._queryDetails = null;
            this._forceUpdate = false;

            this._prefix.Dispose();
            _registeredName.Dispose();
            _suffix.Dispose();
            _description.Dispose();
            _dateOfBirth.Dispose();
            _dateOfDeath.Dispose();
            _owners.Dispose();
            _breeders.Dispose();
            _offsprings.Dispose();
            _pictures.Dispose();
            _parents.Dispose();

            _updateDogCategoryList.Dispose();
            CatTemplateUserSpecificWebSiteSettings.Dispose();
        }

        public override void UnRegisterEvents()
        {
            DisposeLocalEvents();
            if( isSubscribedToShowOnWebsite == true )
            {
                // A freshly created delegate for the same instance method compares equal to the
                // one added earlier, so this removes the original subscription.
                dog.ShowOnWebsite.ValueChanged -= new EventHandler<EventArgs>( ShowOnWebsite_ValueChanged );
            }
            isSubscribedToShowOnWebsite = false;
        }

        public override void SetEntity( IEntity e )
        {
            this.dog = ( e as Dog );
        }

        public override void QueryInfo( QueryInfoData qInfo )
        {
            _forceUpdate = true;
            _queryDetails = qInfo;
        }

        public override void Update()
        {
        }

        /// <summary>
        /// Without a query, the page is "GUID.&lt;dogId&gt;.html". With one, the text before ".jpg"
        /// is compared against the picture Ids in enumeration order, skipping index 0. For example,
        /// a match at the third picture gives "GUID.&lt;dogId&gt;-2.html", while a match on the
        /// first picture, or no match at all, falls back to the base name.
        /// </summary>
        public override string UploadFileName
        {
            get
            {
                if( _queryDetails == null )
                {
                    return "GUID." + dog.Id.ToString() + ".html";
                }
                
                String query = _queryDetails.Query.Substring( 0, _queryDetails.Query.IndexOf( ".jpg" ) );
                int currentIndex = 0;

                foreach( DogPicture currentPicture in dog.DogPictures.Values )
                {
                    if( currentIndex > 0 )
                    {
                        if( query.Equals( currentPicture.Id.ToString(), StringComparison.InvariantCultureIgnoreCase ) == true )
                        {
                            return String.Format( "GUID.{0}-{1}.html", dog.Id.ToString(), currentIndex );
                        }
                    }
                    currentIndex++;
                }
                return "GUID." + dog.Id.ToString() + ".html";
            }
        }

        public override IEntity GetEntity()
        {
            return this.dog;
        }

        /// <summary>
        /// Two handlers are considered equal only when both are AddDogWizardHandler instances
        /// showing the same dog. A handler with no dog is never equal to anything.
        /// </summary>
        public override bool Equals( IPageHandler iPageHandler )
        {
            if( ( dog == null ) ||
                ( iPageHandler == null ) ||
                !( iPageHandler is AddDogWizardHandler ) )
            {
                return false;
            }

            return dog.Equals( ( iPageHandler.GetEntity() as Dog ) );
        }

        /// <summary>
        /// Returns true after QueryInfo has been called, until the bindings are next disposed.
        /// </summary>
        public override bool ForceUpdate()
        {
            return _forceUpdate;
        }
        
        /// <summary>
        /// Called once per picture with the string built by the picture formatter. It adds the
        /// image path to imageList and appends a setup line "index^class^dogId?path^width^height",
        /// where the index is 1-based.
        /// </summary>
        private static void AddImageItem( ref List<String> imageList, ref List<String> imageSetupList, int imageCount, String imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, String linkQuery, bool uploadMode )
        {
            String image = null;
            String imageKlass = "INACTIVE";
            String biggerImagePath = String.Empty;
            String picWidth = String.Empty;
            String picHeight = String.Empty;

            if( imageStr != null )
            {
                String[] imageStrings = imageStr.Split( new Char[] { '?' } );

                image = imageStrings[ 1 ];
                imageList.Add( image );
                biggerImagePath = String.Format( "{0}?{1}", imageStrings[ 0 ], imageStrings[ 1 ] );
                picWidth = imageStrings[ 2 ];
                picHeight = imageStrings[ 3 ];

                // In upload mode, the temp-directory prefix is removed, leaving just "<key>.jpg"
                // for comparison with the link query.
                if( uploadMode )
                {
                    image = image.Substring( System.IO.Path.GetTempPath().Length );
                }
            }

            // By default, the last image is marked ACTIVE when a new item is being shown, and the
            // first image otherwise.
            if( displayNewItem )
            {
                if( imageCount == ( bindableList.Count - 1 ) )
                {
                    imageKlass = "ACTIVE";
                }
            } 
            else 
            {
                if( imageCount == 0 )
                {
                    imageKlass = "ACTIVE";
                }
            }

            if( linkQuery != null )
            {
                // When the link query names this image, it becomes ACTIVE. The first setup line is
                // then switched to INACTIVE, so the default first-image selection does not remain
                // active alongside it.
                if( linkQuery.Equals( image, StringComparison.InvariantCultureIgnoreCase ) )
                {
                    imageKlass = "ACTIVE";
                    if( imageCount > 0 )
                    {
                        imageSetupList[ 0 ] = imageSetupList[ 0 ].Replace( "ACTIVE", "INACTIVE" );
                    }
                }
            }

            imageSetupList.Add( String.Format( "{0}^{1}^{2}^{3}^{4}", new Object[] {  imageCount + 1,
                imageKlass,
                biggerImagePath,
                picWidth,
                picHeight
            } ) );
        }
    }
}
