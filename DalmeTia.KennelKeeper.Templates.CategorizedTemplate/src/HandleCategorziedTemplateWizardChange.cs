/*
 * Selects the categorized template's wizard and click handlers, prepares its local data folder,
 * and builds the website files for upload. ProcessWizard maps the active wizard's exact type to a
 * handler built with a factory around that wizard. ProcessClick maps a preview link type, and for
 * NXTPRVU a page name prefix, to a click handler that shares one factory built with no wizard.
 * GenerateFilesForUpload renders pages through ProcessUploadRequest, which chains ProcessClick,
 * the page handler and its upload calls into memory streams, and reports progress through a
 * callback that cancels by returning false. Register and UnRegister attach
 * InactiveTemplateChangeEvent to settings store changes, and it re-raises them as this class's own
 * event.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.IO;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using System.Web;
namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    

    /// <summary>
    /// Class which monitors wizard changes for the categorized template
    /// </summary>
    public class HandleCategorziedTemplateWizardChange : IHandlers
    {
        #region events

        /// <summary>
        /// Raised by InactiveTemplateChangeEvent when the categorized website settings store
        /// reports a change while a WebSiteSettingsWizard is registered; subscribers get this
        /// handler as sender.
        /// </summary>
        public event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent;

        #endregion

        #region private data members
        
        /// <summary>
        /// instance of wizard factory for click requests
        /// </summary>
        private IWizardFactory clkwizardFactory;
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public HandleCategorziedTemplateWizardChange()
        {
            // Click handlers from ProcessClick all share this one factory built with no active
            // wizard, unlike ProcessWizard, which builds a fresh factory around each wizard it
            // receives.
            this.clkwizardFactory = new CatTemplateWizardFactory(null);
        }

        #endregion


        #region Public Interface

        #region IHandlers Interface

        #region Initialize

        /// <summary>
        /// Clears leftover temporary pictures, then sets the storage folder that
        /// TemplateDataServices and the TemplateDataChanged singleton are given.
        /// </summary>
        public void Initialize()
        {
            // Template data lives under the user's local application data folder in a Categorized
            // subfolder, created if missing. The system's separator is used, since System.Drawing
            // writes the pictures to the path as given.
            char separator = Path.DirectorySeparatorChar;
            // The result ends with a separator, so folder names can be appended directly, as the
            // next line does.
            String LocalData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + separator + "DalmeTia" + separator + "KennelKeeper" + separator;


            String PathToProjectDirectory = LocalData + "Categorized" + separator;


            // CreateDirectory also creates missing parent folders, so the DalmeTia and
            // KennelKeeper levels need no check of their own.
            if (!Directory.Exists(PathToProjectDirectory))
            {
                Directory.CreateDirectory(PathToProjectDirectory);
            }

            // Matches names holding a GUID-shaped token of 8, 4, 4, 4 and 12 characters joined by
            // hyphens and followed by jpg, in any letter case; IsMatch searches the whole path, so
            // the token may sit anywhere in it.
            System.Text.RegularExpressions.Regex tempImageNameRegex = new System.Text.RegularExpressions.Regex(
                @"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b" + ".jpg",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                System.Text.RegularExpressions.RegexOptions.CultureInvariant);

            // Only the top level of the temp folder is searched, and only files with a jpg
            // extension are tested against the pattern.
            string[] tempJpegFiles = Directory.GetFiles(Path.GetTempPath(), "*.jpg");

            foreach (string ourFile in tempJpegFiles)
            {
                if (tempImageNameRegex.IsMatch(ourFile))
                {
                    // A picture that cannot be deleted, for example because it is still open, is
                    // skipped so the remaining cleanup and setup still run.
                    try
                    {
                        File.Delete(ourFile);
                    }
                    catch (Exception)
                    {


                    }
                }
            }


            // The path is assigned before CopyRequiredFiles is called and before the new location
            // is announced through the TemplateDataChanged singleton.
            TemplateDataServices.Path = PathToProjectDirectory;
            TemplateDataServices.CopyRequiredFiles();


            TemplateDataChanged.getInstance().UpdateTemplateLocation(PathToProjectDirectory);
        }




        #endregion


        #region ProcessWizard

        /// <summary>
        /// Handler for wizard change requests.  The default template controls the behavior
        /// of kennel keeper, specific behavior is triggered based on the type of wizard change.
        /// </summary>
        /// <param name="CurrentActiveWizard"></param>
        /// <returns></returns>
        public IWizardHandler ProcessWizard(IWizard CurrentActiveWizard)
        {
            // Stays null for any wizard that matches no branch, including ChooseDogToEditWizard
            // and ChoosePersonToEditWizard, which are excluded explicitly, so the caller then gets
            // null.
            IWizardHandler wizHandler = null;


            // A new factory is built on each call around the wizard being processed, so the
            // handler created below is tied to that wizard.
            IWizardFactory factory = new CatTemplateWizardFactory(CurrentActiveWizard);

            // Null is tested first so the GetType calls below never run on a null wizard; it
            // yields the start handler.
            if (CurrentActiveWizard == null)
            {
                wizHandler = new CatTemplateStartWizard(factory);
            }
            else if (CurrentActiveWizard == typeof(StartupWizard))
            {
                wizHandler = new CatTemplateStartWizard(factory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(AddDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(EditDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectOwnerWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectBreederWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectSireWizard) ||
                     CurrentActiveWizard.GetType() == typeof(AddRelatedDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectDamWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectOffspringWizard) ||
                     CurrentActiveWizard.GetType() == typeof(SelectDogPictureWizard) ||
                     CurrentActiveWizard.GetType() == typeof(AddRelatedPictureWizard) ||
                     CurrentActiveWizard.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>))
            {
                // Dog add, edit, selection and picture wizards, including the resize wizard for
                // dog pictures, all share the dog handler.
                wizHandler = new CatTemplateDogWizard(factory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(AddDogCategoryWizard) ||
                     CurrentActiveWizard.GetType() == typeof(EditDogCategoryWizard) ||
                     CurrentActiveWizard.GetType() == typeof(DeleteCategoryWizard))
            {
                // Category add, edit and delete wizards share the category list handler.
                wizHandler = new CatTemplateCatListWizard(factory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(WebSiteSettingsWizard) || CurrentActiveWizard is WebsiteStyleLayoutWizard)
            {
                // WebsiteStyleLayoutWizard is tested with is, so its subclasses match too, while
                // the other checks here need the exact type.
                wizHandler = new CatTemplateWebSiteSettingsWizard(factory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(EditKennelInformationWizard) || CurrentActiveWizard.GetType() == typeof(StartupWizard))
            {
                wizHandler = new CatTemplateKennelInformationWizard(factory);
            }
            else if (CurrentActiveWizard.GetType() != typeof(ChooseDogToEditWizard) && CurrentActiveWizard.GetType() != typeof(ChoosePersonToEditWizard))
            {
                if (CurrentActiveWizard.GetType() == typeof(JournalWizard) ||
                    CurrentActiveWizard.GetType() == typeof(SelectDogForLinkWizard<Journal>) ||
                    CurrentActiveWizard.GetType() == typeof(SelectJournalPictureWizard))
                {
                    // Journal editing, linking a dog to a journal and picking a journal picture
                    // all go to the news page handler.
                    wizHandler = new CatTemplateNewsPageWizard(factory);
                }
                else if (CurrentActiveWizard.GetType() == typeof(DeleteDogWizard))
                {
                    wizHandler = new CategorizedTemplateDeleteDogWizard(factory);
                }
                else if (CurrentActiveWizard.GetType() == typeof(DeleteJournalEntryWizard))
                {
                    wizHandler = new CategorizedTemplateDeleteNewsWizard(factory);
                }
                
            }

            return wizHandler;
        }

        #endregion ProcessWizard

        #region ProcessClick

        /// <summary>
        /// IHandlers Implementation
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public IClickHandler ProcessClick(PreviewEventArgs e)
        {
            IClickHandler tempWizHandler = null;

            // The handler depends only on the link type; a link type without a case leaves it
            // null.
            switch (e.LType)
            {
                case LinkType.SideMenuClick://linktype match for side menu click (displaying the wizard)
                    tempWizHandler = new CatTemplateWebsiteSettingsClickWizard(clkwizardFactory);
                    break;
                case LinkType.DisplayCategory:
                    // Category display is reached both by this link type and by an NXTPRVU link
                    // whose Data starts with dogs.
                    tempWizHandler = new CatTemplateClickDisplayCategory(clkwizardFactory);
                    break;
                case LinkType.Dog:
                    tempWizHandler = new CatTemplateClickDog(clkwizardFactory);
                    break;
                case LinkType.Category:
                    tempWizHandler = new CatTemplateClickOnCategory(clkwizardFactory);
                    break;
                case LinkType.Pedigree:
                    tempWizHandler = new CatTemplateClickOnPedigree(clkwizardFactory);
                    break;
                case LinkType.NXTPRVU:
                     // Data must not be null here since StartsWith is called on it; matching
                     // ignores case and checks only the start, so "Dogs.htm" or "news2" also
                     // match, and Data matching no prefix returns null.
                     if (e.Data.StartsWith("index", StringComparison.InvariantCultureIgnoreCase))
                    {
                        tempWizHandler = new CatTemplateClickStart(clkwizardFactory);
                    }
                     else if (e.Data.StartsWith("dogs", StringComparison.InvariantCultureIgnoreCase))
                     {
                         tempWizHandler = new CatTemplateClickDisplayCategory(clkwizardFactory);
                     }
                     else if (e.Data.StartsWith("news", StringComparison.InvariantCultureIgnoreCase))
                     {
                         tempWizHandler = new CatTemplateClickNews(clkwizardFactory);
                     }
                     else if (e.Data.StartsWith("history", StringComparison.InvariantCultureIgnoreCase))
                     {
                         tempWizHandler = new CatTemplateClickHistory(clkwizardFactory);
                     }
                     else if (e.Data.StartsWith("links", StringComparison.InvariantCultureIgnoreCase))
                     {
                         tempWizHandler = new CatTemplateClickLinks(clkwizardFactory);
                     }
                     break;
            }
            return tempWizHandler;
        }

        #endregion

        #region GenerateFilesForUpload

        /// <summary>
        /// Totals pictures across all dogs; used only to size the progress total.
        /// </summary>
        private static int CountDogPictures()
        {
            int numberOfFiles = 0;

            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                numberOfFiles += dog.DogPictures.Values.Count;
            }

            return numberOfFiles;
        }

        /// <summary>
        /// Totals pictures across all journal entries; used only to size the progress total.
        /// </summary>
        private static int CountJournalPictures()
        {
            int numberOfFiles = 0;

            foreach (Journal newsEntry in DataStore.Journal.Entities.Values)
            {
                numberOfFiles += newsEntry.JournalPictures.Values.Count;
            }

            return numberOfFiles;
        }

        /// <summary>
        /// Generates the website files for upload
        /// </summary>
        public List<UploadFileInfo> GenerateFilesForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
        {
            // One args object is reused for every page request, so GUID, Data and UploadMode set
            // for one page remain for later pages unless overwritten.
            PreviewEventArgs args = new PreviewEventArgs();
            List<UploadFileInfo> uploadFiles = new List<UploadFileInfo>();

            // Files the template always needs come first; they count for no progress units.
            uploadFiles.AddRange(TemplateDataServices.UploadRequiredFiles());

            LinkType[] dynamicDocumentTypes = {LinkType.Dog, LinkType.Pedigree};
            string[] index = {"index", "dogs", "news", "history", "links"};

            double count = 0;
            // Total work units for progress: two pages (dog and pedigree) per dog, every journal
            // and dog picture, the five index pages, plus one unit for the front page step. For
            // example 4 dogs with 6 dog pictures and 2 journal pictures gives 4*2 + 2 + 6 + 5 + 1
            // = 22.
            double numberOfFiles = DataStore.Dogs.Entities.Values.Count*dynamicDocumentTypes.Length +
                                   CountJournalPictures() + CountDogPictures() + index.Length + 1;

            // The callback gets a fraction from 0 to 1 and returns false to cancel; this first
            // call reports 0 before any work, and a later cancel returns null instead of a partial
            // list.
            bool deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count/numberOfFiles);

            if (!deliverWebsite)
                return null;

            //upload all of the dog and pedigree files
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                foreach (LinkType dynamicDocType in dynamicDocumentTypes)
                {
                    // Cancellation is checked before each page, and count is raised first so the
                    // next report includes the page about to be made.
                    if (!deliverWebsite)
                        return null;
                    else
                        count++;

                    UploadFileInfo uploadFileInfo = new UploadFileInfo();
                    
                    args.LType = dynamicDocType;
                    args.GUID = dog.Id;

                    // A page whose data is unavailable is left out without error, but its unit
                    // still counts toward progress.
                    if (ProcessUploadRequest(args, FileStreamType.Text, out uploadFileInfo))
                        uploadFiles.Add(uploadFileInfo);

                    deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count / numberOfFiles);
                }

                //now upload the files related to the dog
                //upload the pictures that are related to the dog
                foreach (DogPicture dogpic in dog.DogPictures.Values)
                {
                    if (!deliverWebsite)
                        return null;
                    else
                        count++;

                    UploadFileInfo uploadFileInfo = new UploadFileInfo();

                    // Each picture is uploaded under its Id followed by .jpg.
                    uploadFileInfo.fileName = String.Format("{0}.jpg", dogpic.Id.ToString());


                    var ms = new MemoryStream(dogpic.EditedFileData.Value);
                    // The image is decoded only to read its size; the uploaded bytes always come
                    // from EditedFileData.
                    var img = Image.FromStream(ms);

                    // A picture is shrunk when either side exceeds 488 by 366; for example 800 by
                    // 300 is too wide and is zoomed, while 400 by 366 is uploaded as it is.
                    if (img.Width > 488 || img.Height > 366)
                    {
                        uploadFileInfo.fileStream = new MemoryStream(ImageUtility.ZoomImageToBounds(dogpic.EditedFileData.Value, 488, 366));
                    }
                    else
                    {
                        uploadFileInfo.fileStream = new MemoryStream(dogpic.EditedFileData.Value);
                    }

                    img.Dispose();
                    

                    uploadFiles.Add(uploadFileInfo);

                    deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count / numberOfFiles);
                }

            }

            // A second pass makes one extra dog page for each picture after a dog's first, each
            // asking for that picture through Data "?Id.jpg" in upload mode; these pages add no
            // progress units and are not checked for cancellation.
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                if (dog.DogPictures.Count > 1)
                {
                    int tmpOffset = 0;
                    //iterate through the dogpictures, we skip the first as we already made it
                    foreach (DogPicture dogPicture in dog.DogPictures.Values)
                    {
                        // tmpOffset counts the pictures already seen, so only the first is
                        // skipped; a dog with 3 pictures yields 2 extra pages.
                        if (tmpOffset > 0)
                        {
                            UploadFileInfo uploadFileInfo = new UploadFileInfo();

                            args.LType = LinkType.Dog;

                            args.GUID = dog.Id;
                            args.Data = String.Format("?{0}.jpg", dogPicture.Id.ToString());

                            args.UploadMode = true;

                            if (ProcessUploadRequest(args, FileStreamType.Text, out uploadFileInfo))
                                uploadFiles.Add(uploadFileInfo);
                        }

                        tmpOffset++;

                    }
                }

                
            }
            

            //manually upload the journal and journal pictures
            foreach (Journal newsEntry in DataStore.Journal.Entities.Values)
            {
                // Cancellation is checked once per journal entry, while count and the progress
                // report advance once per picture.
                if (!deliverWebsite)
                    return null;

                foreach (JournalPicture newsEntryPicture in newsEntry.JournalPictures.Values)
                {
                    count++;

                    UploadFileInfo uploadFileInfo = new UploadFileInfo();

                    uploadFileInfo.fileName = String.Format("{0}.jpg", newsEntryPicture.Id.ToString());


                    var ms = new MemoryStream(newsEntryPicture.EditedFileData.Value);
                    var img = Image.FromStream(ms);

                    // Journal pictures use smaller bounds than dog pictures, 327 by 280, with the
                    // same rule that either side over its limit triggers shrinking.
                    if (img.Width > 327 || img.Height > 280)
                    {
                        uploadFileInfo.fileStream = new MemoryStream(ImageUtility.ZoomImageToBounds(newsEntryPicture.EditedFileData.Value, 327, 280));
                    }
                    else
                    {
                        uploadFileInfo.fileStream = new MemoryStream(newsEntryPicture.EditedFileData.Value);
                    }

                    img.Dispose();


                    uploadFiles.Add(uploadFileInfo);
                    
                    deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count / numberOfFiles);
                }

            }

            // The start, dogs, news, history and links pages are requested through the preview link type with
            // their names in Data, which ProcessClick matches by prefix.
            foreach (string indexFile in index)
            {
                if (!deliverWebsite)
                    return null;
                else
                    count++;

                UploadFileInfo uploadFileInfo = new UploadFileInfo();

                // Index pages go through the NXTPRVU link type, and args keeps UploadMode and GUID
                // from the earlier dog pages.
                args.LType = LinkType.NXTPRVU;
                args.Data = indexFile;

                if (ProcessUploadRequest(args, FileStreamType.Text, out uploadFileInfo))
                    uploadFiles.Add(uploadFileInfo);

                deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count / numberOfFiles);
            }



            if (!deliverWebsite)
                return null;

            //Page style determines pictures to upload
            if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SlideShow)
            {
                //get our slideshow files and upload them
                uploadFiles.AddRange(TemplateDataServices.GenerateSlideShowXMLFilesForUpload());
            }
            else if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                //get all the previews for the site
                foreach (FrontPagePicture pic in DataStore.FrontPagePicture.Entities.Values)
                {
                    UploadFileInfo uploadFileInfo = new UploadFileInfo();
                    uploadFileInfo.fileName = String.Format("{0}.jpg", pic.Id.ToString());

                    var ms = new MemoryStream(pic.EditedFileData.Value);
                    var img = Image.FromStream(ms);

                    //constraints as specified by the carousel Javascript
                    if (img.Width > 600)
                    {
                        float heightPercent = ((float)img.Height / (float)img.Width)*600.0f;
                        uploadFileInfo.fileStream =
                            new MemoryStream(ImageUtility.ZoomImageToBounds(pic.EditedFileData.Value, 600, (int)heightPercent));
                    }
                    else
                    {
                        uploadFileInfo.fileStream = new MemoryStream(pic.EditedFileData.Value);
                    }

                    img.Dispose();

                    uploadFiles.Add(uploadFileInfo);
                }
            }

            //update count
            count++;
            deliverWebsite = generateWebsiteForUploadProgressCallBack.Invoke(count / numberOfFiles);

            if (!deliverWebsite)
                return null;


            //set the title of our HTML Documents
            foreach (UploadFileInfo entry in uploadFiles)
            {
                // Every file whose name contains .htm in any case, so both .htm and .html, gets
                // the kennel name as its title.
                if (entry.fileName.ToLowerInvariant().Contains(".htm"))
                {
                    String titleTofind = "<title></title>";
                    // The kennel name is HTML-encoded, so characters such as & or < show as text
                    // in the title.
                    String newTitle = "<title>" + HttpUtility.HtmlEncode(DataStore.KennelInformation.KennelName.Value) + "</title>";
                    String newContent = String.Empty;

                    StreamReader rdr = new StreamReader(entry.fileStream);
                    string contents = rdr.ReadToEnd();

                    // Only an empty title tag written all in lower case or all in upper case is
                    // replaced; otherwise newContent stays empty and the stream is only rewound.
                    if (contents.Contains(titleTofind))
                    {
                        newContent = contents.Replace(titleTofind, newTitle);
                    }
                    else if (contents.Contains(titleTofind.ToUpperInvariant()))
                    {
                        newContent = contents.Replace(titleTofind.ToUpperInvariant(), newTitle);
                    }

                    // Rewinding lets the new content be written from the start and lets the upload
                    // later read the stream from its beginning.
                    entry.fileStream.Position = 0;

                    if (!String.IsNullOrEmpty(newContent))
                    {
                        StreamWriter writer = new StreamWriter(entry.fileStream);
                        writer.WriteLine(newContent);
                        writer.Flush();

                        entry.fileStream.Position = 0;
                    }

                }
            }

            if (!deliverWebsite)
                return null;

            // The side menu link is rendered last, in binary stream mode, with args still holding
            // the values from the index pages.
            UploadFileInfo cssUploadFileInfo = new UploadFileInfo();

            args.LType = LinkType.SideMenuClick;

            if (ProcessUploadRequest(args, FileStreamType.Binary, out cssUploadFileInfo))
                uploadFiles.Add(cssUploadFileInfo);

            // Reports completion as exactly 1 and ignores the result, so a cancel at this point no
            // longer keeps the list from being returned.
            generateWebsiteForUploadProgressCallBack.Invoke(numberOfFiles/numberOfFiles);

            return uploadFiles;
        }

        #endregion



        #region NotifyAppExit



        /// <summary>
        /// Hanlder to notify the backoffice that the application is exiting.
        /// </summary>
        public void NotifyAppExit()
        {

            // Deletes the same GUID-named temporary pictures as Initialize; any failure, including
            // in listing the temp folder, is swallowed so the application can still exit.
            try
            {
                System.Text.RegularExpressions.Regex tempImageNameRegex = new System.Text.RegularExpressions.Regex(
                @"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b" + ".jpg",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                System.Text.RegularExpressions.RegexOptions.CultureInvariant);

                string[] tempJpegFiles = Directory.GetFiles(Path.GetTempPath(), "*.jpg");

                foreach (string ourFile in tempJpegFiles)
                {
                    if (tempImageNameRegex.IsMatch(ourFile))
                    {
                        try
                        {
                            File.Delete(ourFile);
                        }
                        catch (Exception)
                        {


                        }
                    }
                }
            }
            catch { }
        }

        #endregion


        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// This routine Handlers all of the back office click events that occur when the website is
        /// rendered in IE.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool ProcessUploadRequest(PreviewEventArgs args, FileStreamType streamType, out UploadFileInfo fileInfo)
        {
            // fileInfo always gets a new, empty stream, so callers receive an object even when
            // false is returned.
            fileInfo = new UploadFileInfo();
            fileInfo.fileStream = new MemoryStream();

            IClickHandler wizHandler = null;
            IPageHandler pageHandler = null;

            // The upload reuses the preview path: ProcessClick picks the click handler, whose
            // ProcessWebPage supplies the page handler, and either step returning null ends with
            // false.
            wizHandler = ProcessClick(args);

            if (wizHandler == null)
                return false;

            pageHandler = wizHandler.ProcessWebPage(args);

            if (pageHandler == null)
                return false;

            // InitializeUpload comes before DisplayWebPage; FinalizeUpload then ends the run,
            // getting a null stream when the page reports its data unavailable.
            pageHandler.InitializeUpload();


            if (DisplayWebPageResult.DataNotAvailable == pageHandler.DisplayWebPage())
            {
                pageHandler.FinalizeUpload(streamType, null);
                return false;
            }

            // The file name comes from FinalizeUpload, which is given the stream created above for
            // the page output.
            fileInfo.fileName = pageHandler.FinalizeUpload(streamType, fileInfo.fileStream);

            pageHandler.UnRegisterEvents();

            return true;
        }

        /// <summary>
        /// Event Handler which wraps the template specific event with our generic one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InactiveTemplateChangeEvent(object sender, EventArgs e)
        {
            // Re-raises any settings store change as
            // NotifyTemplateSpecficInactiveWizardChangeEvent, with this handler as sender.
            Utility.FireEvent(this.NotifyTemplateSpecficInactiveWizardChangeEvent, this);
        }

        #endregion

        #region IHandlers Members


        public void RegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep)
        {
            // All three arguments must be non-null; only a wizard of exactly the
            // WebSiteSettingsWizard type subscribes, others are ignored, and leafWiz and wizStep
            // are only checked for null.
            if (wiz == null || leafWiz == null || wizStep == null)
                return;

            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {

                // Each call adds another subscription, so Register and UnRegister calls must pair
                // up, or the event is raised once for each extra registration.
                CategorizedTemplateDataStore.WebSiteSettingsDataStore.EntityChanged += new EventHandler<EntityEventArgs<CategorizedTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);

            }



        }

        public void UnRegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep)
        {
            if (wiz == null || leafWiz == null || wizStep == null)
                return;

            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {
                // Removal works with a new delegate because delegates for the same method and
                // target compare equal, so this removes one matching subscription.
                CategorizedTemplateDataStore.WebSiteSettingsDataStore.EntityChanged -= new EventHandler<EntityEventArgs<CategorizedTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);
            }
        }

        #endregion
    }
}
