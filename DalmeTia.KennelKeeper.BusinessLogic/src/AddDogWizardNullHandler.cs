/*
 * Builds a read-only preview of one Dog. DisplayWebPage opens null_dog.html and binds each dog
 * property to a named page element, using delegates that turn values into display text. Owners and
 * breeders show as comma-joined names, and offspring and parents show as dog info containers. Each
 * picture is saved as a temporary image file, and its path and size travel in a '?'-separated
 * string that a second delegate splits apart again. UnRegisterEvents disposes every binding that
 * DisplayWebPage created, so it must run only after DisplayWebPage.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Drawing;
using System.IO;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
   public class AddDogWizardNullHandler : DefaultPageHandler
    {
      
       /// <summary>
       /// The dog being shown. It is set by the constructor or SetEntity, returned by GetEntity and
       /// compared in Equals. It must be non-null when DisplayWebPage runs, because every binding
       /// reads from it.
       /// </summary>
       private Dog dog;

       /// <summary>
       /// Pixel bounds for pictures. An image wider than 667 or taller than 500 is zoomed before it
       /// is saved. The width is also passed as text to the picture binding.
       /// </summary>
       private const int MAX_IMAGE_WIDTH = 667;
       private const int MAX_IMAGE_HEIGHT = 500;
       /// <summary>
       /// Every binding is created only in DisplayWebPage and released only in UnRegisterEvents, so
       /// each one stays null until the page is first displayed.
       /// </summary>
       private BindableElement<string> _prefix;
       private BindableElement<string> _registeredName;
       private BindableElement<string> _suffix;
       private BindableElement<Dog.DogGender?> _gender;
       private BindableElement<string> _description;
       private BindableElement<DateTime?> _dateOfBirth;
       private BindableElement<DateTime?> _dateOfDeath;         
       private BindableListWithElementType<Person> _owners;
       private BindableListWithElementType<Person> _breeders;
       private BindableListWithElementTypeAndDogList<Dog> _offsprings;
       private BindableElementDisplayParents<Dog, Dog> _parents;
       private BindableListWithElementType<DogPicture> _pictures;

       


       public AddDogWizardNullHandler(Dog d)
       {
           dog = d;   
       }

       public override DisplayWebPageResult DisplayWebPage()
       {
           updateWeb.GoToUrl("null_dog.html");
           _prefix = new BindableElement<string>(ElementType.Span, "Prefix", dog.Prefix);
            _registeredName = new BindableElement<string>(ElementType.Span, "RegisteredName", dog.RegisteredName);
            _suffix = new BindableElement<string>(ElementType.Span, "Suffix", dog.Suffix);
            // string.Format turns a null gender into empty text and any other value into its enum
            // member name.
            _gender = new BindableElement<Dog.DogGender?>(ElementType.Span, "Gender", dog.Gender, 
                delegate(Dog.DogGender? value)
                {
                    return string.Format("{0}", value);
                });
            _description = new BindableElement<string>(ElementType.Span, "DogSummary", dog.Description);          
            // Dates show as the full month name, a two-digit day and a four-digit year. A null
            // date formats as empty text.
            _dateOfBirth = new BindableElement<DateTime?>(ElementType.Span, "DOB", dog.DateOfBirth, 
                delegate(DateTime? value)
                {
                    return string.Format("{0:MMMM dd, yyyy}", value);
                });
            _dateOfDeath = new BindableElement<DateTime?>(ElementType.Span, "DOD", dog.DateOfDeath, 
                delegate(DateTime? value)
                {
                    return string.Format("{0:MMMM dd, yyyy}", value);
                });

            // A null owner entry yields empty text. A non-null owner shows its DisplayName, and
            // the entries are joined with commas. The guid key is not used.
            _owners = new BindableListWithElementType<Person>("owned", dog.Owners, "", 
                delegate(Person value, Guid guid)
                    {
                        string per = string.Empty;
                        if (value != null)
                            per = value.DisplayName.Value;
                        
                        return per;

                    }, HTMLFormatType.Comma, ElementType.Span);

            _breeders = new BindableListWithElementType<Person>("bred", dog.Breeders, "",
                delegate(Person value, Guid guid)
                {
                    string per = string.Empty;
                    if (value != null)
                        per = value.DisplayName.Value;

                    return per;

                }, HTMLFormatType.Comma, ElementType.Span);

            // Each offspring becomes a container keyed by its dictionary guid. It holds the
            // prefix, name and suffix joined by single spaces, so an empty prefix leaves a leading
            // space, plus the ShowOnWebsite flag.
            _offsprings = new BindableListWithElementTypeAndDogList<Dog>(dog.Offspring, 
                delegate(Dog value, Guid guid)
                {
                    string doginfo = string.Format("{0} {1} {2}", value.Prefix.Value, value.RegisteredName.Value, value.Suffix.Value);
                    return new BasicDogInfoContainer(guid.ToString(), doginfo, value.ShowOnWebsite.Value);
                }, 
                ElementType.PopulateOffspring, new DogListWebsiteInfo("offTitle", "offsprings", HTMLFormatType.Comma));

            // Sire and dam are described the same way, but each container is keyed by the parent's
            // own Id. A missing parent, or any ParentType other than Sire or Dam, yields a null
            // container.
            _parents = new BindableElementDisplayParents<Dog, Dog>(dog.Sire, dog.Dam, 
                delegate(Dog value, ParentType pType)
                {
                    BasicDogInfoContainer parentInfo = null;

                    if (pType == ParentType.Sire)
                    {
                        if (value != null)    
                        {                        
                            string doginfo = string.Format("{0} {1} {2}",value.Prefix.Value, value.RegisteredName.Value, value.Suffix.Value);
                            parentInfo = new BasicDogInfoContainer(value.Id.ToString(), doginfo, value.ShowOnWebsite.Value);
                        }
                    }
                    else if (pType == ParentType.Dam)
                    {
                        if (value != null)    
                        {
                            string doginfo = string.Format("{0} {1} {2}", value.Prefix.Value, value.RegisteredName.Value, value.Suffix.Value);
                            parentInfo = new BasicDogInfoContainer(value.Id.ToString(), doginfo, value.ShowOnWebsite.Value);
                        }
                    }
                    return parentInfo;                        
                }, ElementType.PopulateParents, new DogListWebsiteInfo("parTitle", "parents", HTMLFormatType.Comma));


            // The first delegate writes each picture to a temp file and encodes where it is. The
            // second delegate decodes that string into the page's image lists.
            _pictures = new BindableListWithElementType<DogPicture>("Images", dog.DogPictures,
                delegate(DogPicture value, Guid guid)
                {
                    string tempImageFileName = string.Empty;
                    string width = string.Empty;
                    string height = string.Empty;
                 

                    // A picture with no edited data skips the file and returns the dog id followed
                    // by three '?' and empty fields, as in id???. The decoder therefore still
                    // finds four parts.
                    if (value.EditedFileData.Value != null)
                    {                                   
                       
                            // The file goes in the system temp folder, named by the picture's
                            // dictionary guid plus .jpg, so repeated displays of the same picture
                            // reuse one path.
                            tempImageFileName = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
                            MemoryStream ms = new MemoryStream(value.EditedFileData.Value);

                            Image image = Image.FromStream(ms);
                            
                            // Example: a 1000 by 400 image exceeds the 667 width, so
                            // ZoomImageToBounds gets the original bytes and both bounds. The
                            // reported width and height then come from the zoomed result, not the
                            // original, and the original is disposed before it is replaced.
                            if (image.Width > MAX_IMAGE_WIDTH || image.Height > MAX_IMAGE_HEIGHT)
                            {
                                Image smallImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(),MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                                image.Dispose();
                                image = smallImage;                                                      
                            }

                            // The size is read after saving and before disposing, because the
                            // image cannot be queried once it is disposed.
                            image.Save(tempImageFileName);                            
                           
                            width = image.Width.ToString();
                            height = image.Height.ToString();
                            image.Dispose();
                                               
                    }

                    // The encoding is dogId?fileName?width?height, and the decoder below depends
                    // on exactly this field order.
                    return String.Format("{0}?{1}?{2}?{3}", dog.Id.ToString(), tempImageFileName, width, height);

                }, 
                
                delegate(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, string linkQuery)
                {
                    string imageFileName = null;
                    string trueImagePath = string.Empty;
                    string width = string.Empty;
                    string height = string.Empty;

                    // A null string adds no file name, but it still adds a setup entry with an
                    // empty path and size.
                    if (imageStr != null)
                    {
                        // Example: for 7?C:\Temp\g.jpg?667?500, index 1 is the file name,
                        // trueImagePath becomes 7?C:\Temp\g.jpg, and the size is 667 by 500.
                        string[] imageInfo = imageStr.Split('?');
                        imageFileName = imageInfo[1];
                        imageList.Add(imageFileName);
                        trueImagePath = string.Format("{0}?{1}", imageInfo[0], imageInfo[1]);
                        width = imageInfo[2];
                        height = imageInfo[3];
                    }

                    // Setup entries are caret-separated and numbered from one, so imageCount 0
                    // yields 1^work_image^path^width^height.
                    imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}",imageCount+1, "work_image", trueImagePath, width, height));                    
                },
                HTMLFormatType.MultiImageJournal, "Images", MAX_IMAGE_WIDTH.ToString(),
                ElementType.DisplayImage, null,true);

                return DisplayWebPageResult.Result_OK;
       }

       /// <summary>
       /// Disposes the bindings in creation order. Calling this before DisplayWebPage throws,
       /// because the fields are still null.
       /// </summary>
       public override void UnRegisterEvents()
       {
           _prefix.Dispose();
           _registeredName.Dispose();
           _suffix.Dispose();
           _gender.Dispose();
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
       /// The page is read-only: Update does nothing and ForceUpdate returns false.
       /// </summary>
       public override void Update()
       {
           
       }

       /// <summary>
       /// A non-Dog entity leaves dog null, after which Equals returns false. DisplayWebPage needs
       /// a Dog.
       /// </summary>
       public override void SetEntity(IEntity e)
       {          
           dog = e as Dog;
       }

       /// <summary>
       /// Queries and upload file names are not supported here and throw NotSupportedException.
       /// </summary>
       public override void QueryInfo(QueryInfoData qInfo)
       {
           throw new NotSupportedException();
       }

       public override string UploadFileName
       {
           get { throw new NotSupportedException(); }
       } 

       public override IEntity GetEntity()
       {
           return dog;
       }

       /// <summary>
       /// Two handlers are equal only when the other is this type or derives from it and both hold
       /// equal dogs. A null dog on this side never matches, not even another null.
       /// </summary>
       public override bool Equals(IPageHandler iPageHandler)
       {
           if (dog == null || iPageHandler == null || !(iPageHandler is AddDogWizardNullHandler))
               return false;

           return dog.Equals(iPageHandler.GetEntity() as Dog);
       }

       public override bool ForceUpdate()
       {
           return false;
       }
    }
}
