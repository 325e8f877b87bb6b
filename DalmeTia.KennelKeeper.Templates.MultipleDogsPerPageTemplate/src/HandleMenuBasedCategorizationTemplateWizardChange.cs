using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DataStore = DalmeTia.KennelKeeper.DataModel.DataStore;
using WebSiteSettings = DalmeTia.KennelKeeper.DataModel.WebSiteSettings;
namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class HandleMenuBasedCategorizationTemplateWizardChange : BusinessLogic.IHandlers
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public HandleMenuBasedCategorizationTemplateWizardChange()
        {
            // Click handlers share one factory created without a current wizard, unlike
            // ProcessWizard which builds a factory per call.
            clkwizardFactory = new CatTemplateWizardFactory(null);
        }

        #region Initialization code

        /// <summary>
        /// This method will be the first method called before any other method is called for the Handler class
        /// </summary>
        public void Initialize()
        {
            string basepath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DalmeTia\KennelKeeper\";
            string templatepath = @"MultipleDogsPerPage\";
            // The separators follow the running system, so the images saved there land in the
            // folder too.
            string path = (basepath + templatepath).Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            TemplateDataServices.Path = path;

            // Matches temp files named as a GUID followed by ".jpg", the pattern used for
            // temporary images. IsMatch searches the full path, so the name need not be the whole
            // string.
            Regex guidRegEx = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg",
                                    RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
            // Clearing leftovers at start covers runs where NotifyAppExit never ran; a file that
            // cannot be deleted is skipped.
            string[] files = Directory.GetFiles(Path.GetTempPath(), "*.jpg");
            foreach (string file in files)
            {
                if (guidRegEx.IsMatch(file))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The working folder must exist before the required template files are copied into it
            // and before listeners are told it moved.
            TemplateDataServices.CopyRequiredFiles();
            // Send event so classes like DataStoreResolver know where the Templates have moved
            BusinessLogic.TemplateDataChanged.getInstance().UpdateTemplateLocation(path);
        }

        #endregion

        IWizardFactory clkwizardFactory;

        #region IWizardFactory Members

        /// <summary>
        /// Finds a new wizard to display for the wizard after it processes the data
        /// </summary>
        /// <param name="CurrentActiveWizard">Wizard that just finished executing</param>
        public BusinessLogic.IWizardHandler ProcessWizard(BusinessLogic.IWizard CurrentActiveWizard)
        {
            BusinessLogic.IWizardHandler nextwizard = null;
            // Each result wizard gets a factory bound to the wizard that just finished.
            IWizardFactory wizardFactory = new CatTemplateWizardFactory(CurrentActiveWizard);

            // A null wizard means nothing has run yet, so the start wizard is shown.
            if (CurrentActiveWizard == null)
            {
                nextwizard = new CatTemplateStartWizard(wizardFactory);
            }
            else if (CurrentActiveWizard == typeof(BusinessLogic.StartupWizard))
            {
                nextwizard = new CatTemplateStartWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.AddDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.EditDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectOwnerWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectBreederWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectSireWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.AddRelatedDogWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectDamWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectOffspringWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectDogPictureWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.AddRelatedPictureWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.AdjustPictureDimensionsWizard<DogPicture, Dog>))
            {
                nextwizard = new CatTemplateDogWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.AddDogCategoryWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.DeleteDogCategoryWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.EditDogCategoryWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectDogInCategoryWizard))
            {
                nextwizard = new CatTemplateDogWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.WebsiteStyleLayoutWizard))
            {
                nextwizard = new CatTemplateWebSiteSettingsWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.EditKennelInformationWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.StartupWizard))
            {
                nextwizard = new CatTemplateKennelInformationWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.ChooseDogToEditWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.ChoosePersonToEditWizard))
            {
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.JournalWizard) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectDogForLinkWizard<Journal>) ||
                     CurrentActiveWizard.GetType() == typeof(BusinessLogic.SelectJournalPictureWizard))
            {
                nextwizard = new CatTemplateNewsPageWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.DeleteDogWizard))
            {
                nextwizard = new MenuBasedCategorizationDeleteDogWizard(wizardFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(BusinessLogic.DeleteJournalEntryWizard))
            {
                nextwizard = new MenuBasedCategorizationDeleteNewsWizard(wizardFactory);
            }
            // Null when the finished wizard type is not listed here.
            return nextwizard;
        }

        /// <summary>
        /// Event fired when a leaf wizard detects that the active template has changed
        /// </summary>
        public event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent
        {
            // Synchronized accessors lock the instance so concurrent add and remove do not lose
            // handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fn += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fn -= value;
            }
        }

        /// <summary>
        /// Private place holder variable to fire event
        /// </summary>
        private EventHandler fn;

        /// <summary>
        /// The method called when a wizard has determined that the template has changed since 
        /// the wizard was created.
        /// </summary>
        private void InactiveTemplateChangeEvent(object sender, EventArgs e)
        {
            DalmeTia.KennelKeeper.BusinessLogic.Utility.FireEvent<EventArgs>(fn, this);
        }

        /// <summary>
        /// This method will be called so the wizard handler can register an event on the wizard in question
        /// that will notify it should the current wizard change.  Once it becomes aware that it has changed a
        /// notification event will be fired and the wizards main handler can clean up.
        /// </summary>
        /// <param name="wiz">Wizard currently being displayed</param>
        /// <param name="leafWiz">Leaf wizard currently being displayed</param>
        /// <param name="wizStep">Steps available for the currently displayed leaf wizard (NOT THE ACTIVE LEAF WIZARD)</param>
        public void RegisterTemplateSpecificInactiveWizard(BusinessLogic.IWizard wiz, BusinessLogic.ILeafWizard leafWiz, BusinessLogic.IWizardStep wizStep)
        {
            // Any missing argument means nothing is registered; Unregister applies the same checks
            // so the two stay paired.
            if (wiz == null)
            {
                return;
            }
            if (leafWiz == null)
            {
                return;
            }
            if (wizStep == null)
            {
                return;
            }

            // Make sure we are dealing with the WMD event trigerring wiz
            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {
                // Each call adds another subscription, so every Register must be matched by one
                // Unregister or the event fires more than once per change.
                MultipleDogsPerPageTemplateDataStore.WebSiteSettingsDataStore.EntityChanged += new EventHandler<EntityEventArgs<MultipleDogsPerPageTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);
            }
        }

        /// <summary>
        /// This method will be called to remove the registered event from the the wizard in question 
        /// when it is no longer needed by the main wizard handler.
        /// </summary>
        /// <param name="wiz">Wizard currently being displayed</param>
        /// <param name="leafWiz">Leaf wizard currently being displayed</param>
        /// <param name="wizStep">Steps available for the currently displayed leaf wizard (NOT THE ACTIVE LEAF WIZARD)</param>
        public void UnRegisterTemplateSpecificInactiveWizard(BusinessLogic.IWizard wiz, BusinessLogic.ILeafWizard leafWiz, BusinessLogic.IWizardStep wizStep)
        {
            if (wiz == null)
            {
                return;
            }
            if (leafWiz == null)
            {
                return;
            }
            if (wizStep == null)
            {
                return;
            }

            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {
                // Removal works because delegates to the same method on the same instance compare
                // equal.
                MultipleDogsPerPageTemplateDataStore.WebSiteSettingsDataStore.EntityChanged -= new EventHandler<EntityEventArgs<MultipleDogsPerPageTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);
            }
        }

        /// <summary>
        /// Builds every file for upload in memory. Returns null as soon as the progress callback
        /// returns false; otherwise returns the list with duplicate names dropped and HTML and CSS
        /// rewritten.
        /// </summary>
        public List<BusinessLogic.UploadFileInfo> GenerateFilesForUpload(BusinessLogic.GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
        {
            BusinessLogic.PreviewEventArgs args = new BusinessLogic.PreviewEventArgs();
            List<BusinessLogic.UploadFileInfo> files = new List<BusinessLogic.UploadFileInfo>();
            BusinessLogic.UploadFileInfo fileInfo;
            BusinessLogic.LinkType[] LTypes = new BusinessLogic.LinkType[] { BusinessLogic.LinkType.DogInformation, BusinessLogic.LinkType.DogPedigree };
            string[] Datas = new string[] { "index", "news", "history", "links" };

            // Get the static required files from the TemplateDataServices for uploading
            files.AddRange(TemplateDataServices.UploadRequiredFiles());

            double count = 0;
            // The total counts one tick per dog page type, per dog picture, per journal picture,
            // per fixed page, one for the settings file, and one per category, though no loop adds
            // ticks for categories, so the ratio stays below 1 until the final call reports 1.
            // Example: 2 dogs, 3 dog pictures, 1 journal picture, 0 categories gives 2*2 + 3 + 1 +
            // 4 + 1 = 13.
            double denominator = ((DataStore.Dogs.Entities.Values.Count * LTypes.Length) + CountDogPictures() + CountJournalPictures() + Datas.Length + 1 + DataStore.DogCategories.Entities.Count);
            //To indicate the UI that first step is completed.
            bool retval = generateWebsiteForUploadProgressCallBack(count/denominator);
            if (retval == false)
                return null;

            #region Go through the required pages for each dog

            // The cancel check comes before each unit of work, so the result of the previous
            // callback decides whether to continue.
            foreach (Dog d in DataStore.Dogs.Entities.Values)
            {
                foreach (BusinessLogic.LinkType lt in LTypes)
                {
                    //To indicate the UI that first step is completed.
                    if (retval == false)
                        return null; //Cancel Pressed
                    count = count + 1;

                    fileInfo = new BusinessLogic.UploadFileInfo();
                    args.LType = lt;
                    args.GUID = d.Id;
                    // A page that fails to render is left out, but its progress tick still counts.
                    if (ProcessUploadRequest(args, BusinessLogic.FileStreamType.File, out fileInfo))
                    {
                        files.Add(fileInfo);
                    }
                    retval = generateWebsiteForUploadProgressCallBack(count / denominator);
                }

                // Go through DogPictures
                foreach (DogPicture dpPicture in d.DogPictures.Values)
                {
                    //To indicate the UI that second step is completed.
                    if (retval == false)
                        return null; //Cancel Pressed
                    count = count + 1;

                    fileInfo = new BusinessLogic.UploadFileInfo();
                    fileInfo.fileName = String.Format("{0}.jpg", dpPicture.Id.ToString());

                    MemoryStream ms = new MemoryStream(dpPicture.EditedFileData.Value);
                    // The image is decoded only to read its size; the stream sent is a fresh copy
                    // of the bytes.
                    Image picImg = Image.FromStream(ms);

                    //If image width or height greater than the picture box dimension, zoom it.
                    //Otherwise upload the orginal image which has good quality than edited one.
                    if (picImg.Width > 545 ||
                        picImg.Height > 468)
                    {
                        System.IO.MemoryStream zoommedMS = new System.IO.MemoryStream(
                            ImageUtility.ZoomImageToBounds(dpPicture.EditedFileData.Value,
                                545,
                                468));

                        fileInfo.fileStream = zoommedMS;
                    }
                    else
                    {
                        fileInfo.fileStream = new System.IO.MemoryStream(dpPicture.EditedFileData.Value);
                    }
                    picImg.Dispose();

                    files.Add(fileInfo);
                    retval = generateWebsiteForUploadProgressCallBack(count / denominator);
                }
            }

            #endregion

            // Go through Journal Pictures
            #region Journal and Journal Pictures

            foreach (Journal jl in DataStore.Journal.Entities.Values)
            {
                if (retval == false)
                    return null; //Cancel Pressed
                foreach (JournalPicture jlPicture in jl.JournalPictures.Values)
                {
                    //To indicate the UI that second step is completed.
                    count = count + 1;

                    fileInfo = new BusinessLogic.UploadFileInfo();
                    fileInfo.fileName = String.Format("{0}.jpg", jlPicture.Id.ToString());

                    MemoryStream ms = new MemoryStream(jlPicture.EditedFileData.Value);
                    Image picImg = Image.FromStream(ms);

                    //If image width or height greater than the picture box dimension, zoom it.
                    //Otherwise upload the orginal image which has good quality than edited one.
                    if (picImg.Width > 327 ||
                        picImg.Height > 280)
                    {
                        System.IO.MemoryStream zoommedMS = new System.IO.MemoryStream(
                            ImageUtility.ZoomImageToBounds(jlPicture.EditedFileData.Value,
                                327,
                                280));

                        fileInfo.fileStream = zoommedMS;
                    }
                    else
                    {
                        fileInfo.fileStream = new System.IO.MemoryStream(jlPicture.EditedFileData.Value);
                    }
                    picImg.Dispose();

                    files.Add(fileInfo);
                    retval = generateWebsiteForUploadProgressCallBack(count / denominator);

                }
            }

            #endregion

            // Go through Journal
            if (retval == false)
                return null; //Cancel Pressed
            foreach (string data in Datas)
            {
                //To indicate the UI that second step is completed.
                if (retval == false)
                    return null; //Cancel Pressed
                count = count + 1;

                fileInfo = new BusinessLogic.UploadFileInfo();
                // Data selects the fixed page, "index", "news", "history" or "links", through
                // ProcessClick's prefix match.
                args.LType = BusinessLogic.LinkType.PageOther;
                args.Data = data;
                if (ProcessUploadRequest(args, BusinessLogic.FileStreamType.File, out fileInfo))
                {
                    files.Add(fileInfo);
                }
                retval = generateWebsiteForUploadProgressCallBack(count / denominator);
            }

            #region Front Page Picture check
            if (retval == false)
                return null; //Cancel Pressed

            // Slide show and single picture modes upload different files; front page pictures add
            // no progress ticks.
            if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value ==
                 WebSiteSettings.FrontPageStyle.SlideShow)
            {
                files.AddRange(TemplateDataServices.GenerateSlideShowXMLFilesForUpload());
            }
            else if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value ==
                        WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                // Go through Front Page Pictures
                foreach (FrontPagePicture fpPicture in DataStore.FrontPagePicture.Entities.Values)
                {
                    fileInfo = new BusinessLogic.UploadFileInfo();
                    fileInfo.fileName = String.Format("{0}.jpg", fpPicture.Id.ToString());

                    MemoryStream ms = new MemoryStream(fpPicture.EditedFileData.Value);
                    Image picImg = Image.FromStream(ms);

                    //If image width or height greater than the picture box dimension, zoom it.
                    //Otherwise upload the orginal image which has good quality than edited one.
                    if (picImg.Width > 550)
                    {
                        //Use below to get approx. front page picture height
                        float scaledHeight = (float)picImg.Height / (float)picImg.Width * 550f;

                        System.IO.MemoryStream zoommedMS = new System.IO.MemoryStream(
                            ImageUtility.ZoomImageToBounds(fpPicture.EditedFileData.Value,
                                550,
                                (int)scaledHeight));

                        fileInfo.fileStream = zoommedMS;
                    }
                    else
                    {
                        fileInfo.fileStream = new System.IO.MemoryStream(fpPicture.EditedFileData.Value);
                    }
                    picImg.Dispose();

                    files.Add(fileInfo);
                }
            }
            #endregion

            #region Website Settings

            //To indicate the UI that second step is completed.
            count = count + 1;
            retval = generateWebsiteForUploadProgressCallBack(count / denominator);
            if (retval == false)
                return null; //Cancel Pressed

            fileInfo = new BusinessLogic.UploadFileInfo();
            args.LType = BusinessLogic.LinkType.WebSiteSettings;
            if (ProcessUploadRequest(args, BusinessLogic.FileStreamType.Stream, out fileInfo))
            {
                files.Add(fileInfo);
            }
            #endregion

            #region Filter out duplicates

            // Sets progress to complete before post-processing, which the user can no longer
            // cancel.
            generateWebsiteForUploadProgressCallBack(1);

            //Now that we created a group of files remove any duplicates because only one can go to the FTP server
            Dictionary<string, int> fileNames = new Dictionary<string, int>();
            List<BusinessLogic.UploadFileInfo> retfiles = new List<BusinessLogic.UploadFileInfo>();
            foreach (BusinessLogic.UploadFileInfo tmpFileInfo in files)
            {
                // Names are compared ignoring case, and the first file with a name wins, so the
                // order of earlier steps decides which copy is kept.
                if (!fileNames.ContainsKey(tmpFileInfo.fileName.ToLowerInvariant()))
                {
                    fileNames.Add(tmpFileInfo.fileName.ToLowerInvariant(), 0);
                    retfiles.Add(tmpFileInfo);
                }
            }
            files.Clear();

            #endregion

            #region Code inserted to deal with IE6/IE7/IE8 in quirks mode

            for (int intiter = 0; intiter < retfiles.Count; ++intiter)
            {
                // Any name containing ".htm" is rewritten, which includes ".html".
                if (retfiles[intiter].fileName.ToLowerInvariant().Contains(".htm"))
                {
                    string cssIE8CatchAll = "<LINK href=\"ie6.css\" rel=stylesheet>";
                    string cssIE8 = "<!--[if lte IE 6]><LINK href=\"ie6.css\" rel=stylesheet><![endif]-->";
                    //add file import for ie7 and change the tags since ie7 seems to add a standard mode and document.body doesn't work.
                    string cssIE7 = "<LINK href=\"ie.css\" type=text/css rel=stylesheet>";
                    string cssIE7JavascriptTag = "<SCRIPT type=text/javascript>onload = function() { content.focus() }</SCRIPT>";
                    string cssIE7JavascriptTag1 = "<!--[if lte IE 8]><LINK href=\"ie.css\" type=text/css rel=stylesheet><script type=\"text/javascript\">onload = function() { content.focus() }</script><![endif]-->";
                    string cssNonIE8 = "<LINK href=\"style.css\" rel=stylesheet>";
                    string query1 = "<title></title>";
                    // The kennel name is HTML encoded so it cannot break the title markup.
                    string query2 = "<title>" + HttpUtility.HtmlEncode(DataStore.KennelInformation.KennelName.Value) + "</title>";
                    string result;
                    
                    System.IO.StreamReader reader = new StreamReader(retfiles[intiter].fileStream);
                    string inputFile = reader.ReadToEnd();
                    reader.Close();

                    // Pages with the plain ie6 link get it wrapped in a conditional comment;
                    // others get the conditional added after style.css. Names containing "GUID."
                    // also get the IE 8 conditional script.
                    if (inputFile.Contains(cssIE8CatchAll))
                    {
                        if (retfiles[intiter].fileName.Contains("GUID."))
                        {
                            result = inputFile.Replace(cssIE8CatchAll, cssIE8 + cssIE7JavascriptTag1);
                        }
                        else
                        {
                            result = inputFile.Replace(cssIE8CatchAll, cssIE8);
                        }
                    }
                    else
                    {
                        if (retfiles[intiter].fileName.Contains("GUID."))
                        {
                            result = inputFile.Replace(cssIE7, cssIE8 + cssIE7JavascriptTag1);
                            result = result.Replace(cssIE7JavascriptTag, "\n");
                        }
                        else
                        {
                            result = inputFile.Replace(cssNonIE8, cssNonIE8 + cssIE8);
                        }
                    }
                    // An empty title is filled in whether it is written in lower or upper case.
                    if (result.Contains(query1))
                    {
                        result = result.Replace(query1, query2);
                    }
                    else if (result.Contains(query1.ToUpperInvariant()))
                    {
                        result = result.Replace(query1.ToUpperInvariant(), query2);
                    }

                    BusinessLogic.UploadFileInfo newfile = new BusinessLogic.UploadFileInfo();
                    newfile.fileName = retfiles[intiter].fileName;
                    newfile.fileStream = new System.IO.MemoryStream();
                    var writer = new StreamWriter(newfile.fileStream);
                    writer.WriteLine(result);
                    writer.Flush();
                    // Make sure the new file starts with Position=0.  Otherwise 
                    // the caller will have to do it themselves and they probably have
                    // forgotten to do so.
                    newfile.fileStream.Position = 0;

                    // Close the original stream first.
                    retfiles[intiter].fileStream.Close();

                    retfiles[intiter] = newfile;
                }
                // This check is case-sensitive, unlike the ".htm" check, and runs after it, so one
                // file could be rewritten twice.
                if (retfiles[intiter].fileName.Contains(".css"))
                {
                    //return a new css file where A:unknown = A:focus as ie7 & ie8 in quirks mode fail to show links as selected
                    string query1 = "A:unknown";
                    // Replaced after the A:unknown swap, so the first rule is not affected by this
                    // one.
                    string query2 = "UNKNOWN";
                    string result;
                    System.IO.StreamReader reader = new StreamReader(retfiles[intiter].fileStream);
                    string inputFile = reader.ReadToEnd();
                    reader.Close();
                    result = inputFile.Replace(query1, "A:focus");
                    result = result.Replace(query2, "*");

                    BusinessLogic.UploadFileInfo newfile = new BusinessLogic.UploadFileInfo();
                    newfile.fileName = retfiles[intiter].fileName;
                    newfile.fileStream = new System.IO.MemoryStream();
                    var writer = new StreamWriter(newfile.fileStream);
                    writer.WriteLine(result);
                    writer.Flush();
                    // Make sure the new file starts with Position=0.  Otherwise 
                    // the caller will have to do it themselves and they probably have
                    // forgotten to do so.
                    newfile.fileStream.Position = 0;      

                    // Close the original stream first.
                    retfiles[intiter].fileStream.Close();

                    retfiles[intiter] = newfile;
                }
            }
            #endregion

            return retfiles;
        }

        private static int CountDogPictures()
        {
            int i = 0;
            foreach (Dog d in DataStore.Dogs.Entities.Values)
            {
                i += d.DogPictures.Values.Count;
            }
            return i;
        }

        private static int CountJournalPictures()
        {
            int i = 0;
            foreach (Journal jl in DataStore.Journal.Entities.Values)
            {
                i += jl.JournalPictures.Values.Count;
            }
            return i;
        }
        #endregion

        #region IClickHandler Members

        public BusinessLogic.IClickHandler ProcessClick(BusinessLogic.PreviewEventArgs e)
        {
            BusinessLogic.IClickHandler ICH = null;
            switch (e.LType)
            {
                case BusinessLogic.LinkType.WebSiteSettings:
                    ICH = new CatTemplateWebsiteSettingsClickWizard(clkwizardFactory);
                    break;
                case BusinessLogic.LinkType.DogInformation:
                    ICH = new CatTemplateClickDog(clkwizardFactory);
                    break;
                case BusinessLogic.LinkType.DogCategory:
                    ICH = new CatTemplateClickOnCategory(clkwizardFactory);
                    break;
                case BusinessLogic.LinkType.DogPedigree:
                    ICH = new CatTemplateClickOnPedigree(clkwizardFactory);
                    break;
                case BusinessLogic.LinkType.PageOther:
                    // Prefix matches ignore case, so "index.htm" and "INDEX" both reach the start
                    // page.
                    if (e.Data.StartsWith("index", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ICH = new CatTemplateClickStart(clkwizardFactory);
                    }
                    else if (e.Data.StartsWith("news", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ICH = new CatTemplateClickNews(clkwizardFactory);
                    }
                    else if (e.Data.StartsWith("history", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ICH = new CatTemplateClickHistory(clkwizardFactory);
                    }
                    else if (e.Data.StartsWith("links", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ICH = new CatTemplateClickLinks(clkwizardFactory);
                    }
                    break;
                default:
                    break;
            }
            return ICH;
        }

        #endregion

        #region Local Methods
        /// <summary>
        /// Returns false, with an empty stream and no name, when no click handler, no page handler
        /// or a render error occurs. On error FinalizeUpload still runs with a null stream so the
        /// handler can end its upload state.
        /// </summary>
        private bool ProcessUploadRequest(BusinessLogic.PreviewEventArgs args, BusinessLogic.FileStreamType streamType, out BusinessLogic.UploadFileInfo fileInfo)
        {
            BusinessLogic.IClickHandler clkHandler = null;
            BusinessLogic.IPageHandler pageHandler = null;

            fileInfo = new BusinessLogic.UploadFileInfo();
            fileInfo.fileStream = new System.IO.MemoryStream();

            clkHandler = this.ProcessClick(args);
            if (clkHandler == null)
                return false;

            pageHandler = clkHandler.ProcessWebPage(args);
            if (pageHandler == null)
                return false;

            pageHandler.InitializeUpload();

            if (BusinessLogic.DisplayWebPageResult.Error == pageHandler.DisplayWebPage())
            {
                pageHandler.FinalizeUpload(streamType, null);
                return false;
            }

            //Now finish the upload by getting the file.
            fileInfo.fileName = pageHandler.FinalizeUpload(streamType, fileInfo.fileStream);

            // Events are unregistered only on success.
            pageHandler.UnRegisterEvents();
            return true;
        }

        /// <summary>
        /// Called when app exits to tell the class that created the temp files we
        /// use to clean them up if required.
        /// </summary>
        public void NotifyAppExit()
        {
            // The outer catch keeps a failing temp-folder listing from stopping app exit.
            try
            {
                Regex guidRegEx = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg",
                                        RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
                string[] files = Directory.GetFiles(Path.GetTempPath(), "*.jpg");
                foreach (string file in files)
                {
                    if (guidRegEx.IsMatch(file))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception)
                        {
                            // we tried our best just ignore it
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
