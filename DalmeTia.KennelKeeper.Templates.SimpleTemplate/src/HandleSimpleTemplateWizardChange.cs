/*
 * Routes the wizard, preview-click and upload requests of one website template to
 * template-specific handler objects, and prepares and cleans up the folders that template works
 * in. Initialize sets the template folder that TemplateDataServices and TemplateDataChanged share.
 * ProcessWizard picks a handler from the active wizard's runtime type. ProcessClick picks one from
 * a preview link's type. GenerateFilesForUpload renders every dog, pedigree and news page into
 * memory through ProcessClick and ProcessUploadRequest, adds resized pictures, fills in page
 * titles and reports progress through a callback that cancels by returning false. The register and
 * unregister pair forwards settings-store changes as an event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Text.RegularExpressions;
using System.Web;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    /// <summary>
    /// Implements IHandlers, so the surrounding application calls into the template only through
    /// these members.
    /// </summary>
    public class HandleSimpleTemplateWizardChange: DalmeTia.KennelKeeper.BusinessLogic.IHandlers
    {
        #region Member Variables

        /// <summary>
        /// Made once with no active wizard and shared by every click handler; ProcessWizard instead
        /// builds a fresh factory from the current wizard on each call.
        /// </summary>
        private IWizardFactory clkwizardFactory;
        #endregion

        #region Member Events
        /// <summary>
        /// Raised by InactiveTemplateChangeEvent while a settings wizard is registered through
        /// RegisterTemplateSpecificInactiveWizard.
        /// </summary>
        public event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent;

        #endregion

        #region Constructor/Destructor
        public HandleSimpleTemplateWizardChange()
        {            
            clkwizardFactory = new SimpleTemplateWizardFactory(null);
        }
        #endregion

        #region IHandlers Implementation
        /// <summary>
        /// Sets the template folder, deletes leftover temporary pictures, then copies the required
        /// files; Path is assigned before CopyRequiredFiles and UpdateTemplateLocation run.
        /// </summary>
        public void Initialize()
        {
            //Specify the location of the template (with the system's separator, since the
            //pictures in it are written and read by System.Drawing, which takes paths as given)
            char separator = Path.DirectorySeparatorChar;
            // The result ends with a separator, so folder names can be appended directly, e.g.
            // LocalApplicationData plus two fixed subfolders plus Simple_Design.
            string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) +
                separator + "DalmeTia" + separator + "KennelKeeper" + separator;
            string designFolder = "Simple_Design" + separator;
            string templatePath = appDataPath + designFolder;
            //Check If the template Folder Exists
            if (!Directory.Exists(templatePath))
            {
                // CreateDirectory also creates any missing parent folders, so a fresh profile
                // needs no other setup.
                Directory.CreateDirectory(templatePath);
            }
            TemplateDataServices.Path = templatePath;

            //Clean up the Uploaded images( if any are there in the temp folder
            //Remove only the temporarily generated pictures which can be generated again.
            Regex r = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            // Only the top level of the temp folder is searched; subfolders are left alone.
            string[] tempDirectoryFiles = Directory.GetFiles(Path.GetTempPath(), "*.jpg");
            foreach (string imageFileName in tempDirectoryFiles)
            {
                //only remove the GUID.jpg images.
                if (r.IsMatch(imageFileName))
                {
                    // A file that cannot be deleted, such as one still open, is skipped so startup
                    // carries on.
                    try
                    {
                        File.Delete(imageFileName);
                    }
                    catch (Exception) { /*Do nothing*/ }
                }           
            }

            TemplateDataServices.CopyRequiredFiles();

            TemplateDataChanged.getInstance().UpdateTemplateLocation(templatePath);
        }
        
        /// <summary>
        /// Matching uses exact runtime types, so a subclass of a listed wizard falls through,
        /// except WebsiteStyleLayoutWizard, which is tested with "is". A null wizard gives the
        /// start handler, and any unlisted type, including the choose-to-edit wizards, returns
        /// null.
        /// </summary>
        public IWizardHandler  ProcessWizard(IWizard CurrentActiveWizard)
        {
            IWizardHandler wizHandler = null;

            // Built per call so the chosen handler's factory knows which wizard is active.
            IWizardFactory wizFactory = new SimpleTemplateWizardFactory(CurrentActiveWizard);

            if (CurrentActiveWizard == null)
            {
                wizHandler = new SimpleTemplateStartWizard(wizFactory);
            }
            else if ((object)CurrentActiveWizard == (object)typeof(StartupWizard))
            {
                wizHandler = new SimpleTemplateStartWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(AddDogWizard)
                       || CurrentActiveWizard.GetType() == typeof(EditDogWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectOwnerWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectBreederWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectSireWizard)
                       || CurrentActiveWizard.GetType() == typeof(AddRelatedDogWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectDamWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectOffspringWizard)
                       || CurrentActiveWizard.GetType() == typeof(SelectDogPictureWizard)
                       || CurrentActiveWizard.GetType() == typeof(AddRelatedPictureWizard)
                       || CurrentActiveWizard.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>)
                       || CurrentActiveWizard.GetType() == typeof(AddRelatedPersonWizard)
                       )
            {
                wizHandler = new SimpleTemplateDogWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(WebSiteSettingsWizard)
                       || CurrentActiveWizard is WebsiteStyleLayoutWizard
                       )
            {
                wizHandler = new SimpleTemplateWebSiteSettingsWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(EditKennelInformationWizard)
                      || CurrentActiveWizard.GetType() == typeof(StartupWizard))
            {
                wizHandler = new SimpleTemplateKennelInformationWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(ChooseDogToEditWizard)
                     || CurrentActiveWizard.GetType() == typeof(ChoosePersonToEditWizard))
            {
            }
            else if (CurrentActiveWizard.GetType() == typeof(JournalWizard)
                    || CurrentActiveWizard.GetType() == typeof(SelectDogForLinkWizard<Journal>)
                    || CurrentActiveWizard.GetType() == typeof(SelectJournalPictureWizard))
            {
                wizHandler = new SimpleTemplateNewsPageWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(DeleteDogWizard))
            {
                wizHandler = new SimpleTemplateDeleteDogWizard(wizFactory);
            }
            else if (CurrentActiveWizard.GetType() == typeof(DeleteJournalEntryWizard))
            {
                wizHandler = new SimpleTemplateDeleteNewsWizard(wizFactory);
            }

            return wizHandler;
        }

        /// <summary>
        /// Chooses a click handler from the link type; Other links choose by a case-insensitive
        /// prefix of e.Data, so "Index.htm" gives the start page and "news2.htm" the news page.
        /// Other data, or an unlisted link type, returns null, and e.Data must not be null for
        /// Other links.
        /// </summary>
        public IClickHandler ProcessClick(PreviewEventArgs e)
        {
            IClickHandler clickHandler = null;
            switch (e.LType)
            {
                case LinkType.Settings:
                    clickHandler = new SimpleTemplateWebsiteSettingsClickWizard(clkwizardFactory);
                    break;
                case LinkType.Dogs:
                    
                //Given the dog id show page of individual dogs
                clickHandler = new SimpleTemplateClickDog(clkwizardFactory);
                break;
                		case LinkType.Pedigree:
                    
                //Given the dog id and pedigree generation show pedigree page for the given number of generation.
                clickHandler = new SimpleTemplateClickOnPedigree(clkwizardFactory);
                break;
                    
                case LinkType.Other:
                if(e.Data.StartsWith("index", StringComparison.InvariantCultureIgnoreCase))
                {
							clickHandler = new SimpleTemplateClickStart(clkwizardFactory);

						}										
                    else if (e.Data.StartsWith("news", StringComparison.InvariantCultureIgnoreCase))
                {
							clickHandler = new SimpleTemplateClickNews(clkwizardFactory);

						}
                break;
                        
            }
            return clickHandler;
        }

		/// <summary>
		/// Sums pictures over all dogs; used only to size the progress total.
		/// </summary>
		private static int CountDogPictures()
		{
			int count = 0;
			foreach (Dog dog in DataStore.Dogs.Entities.Values)
			{
				count += dog.DogPictures.Values.Count;
			}
			return count;
		}

        private static int CountJournalPictures() {
            int count = 0;
            foreach (Journal journal in DataStore.Journal.Entities.Values) {
                count += journal.JournalPictures.Values.Count;
            }
            return count;
        }

        #region IHandlers Members

        /// <summary>
        /// Returns null as soon as the callback returns false at any check, dropping everything
        /// collected so far. Progress is generateTasks / totalTasks, and the final call always
        /// reports 1.
        /// </summary>
        public List<DalmeTia.KennelKeeper.BusinessLogic.UploadFileInfo> GenerateFilesForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack) {
            // One args object is reused for every page request; each loop overwrites only the
            // fields its handlers read.
            var args = new PreviewEventArgs();
            List<UploadFileInfo> outputList = new List<UploadFileInfo>();
            UploadFileInfo tempFileInfo;
            LinkType[] linkTypeForProcessOnDogPage = new LinkType[]{LinkType.Dogs , 
                                                                    LinkType.Pedigree
                                                                };
            string[] newsPageTypes = new string[] { "index","news" }; //Types of news pages supported.
            //Handling Required File
            outputList.AddRange(TemplateDataServices.UploadRequiredFiles());
            // One step per dog page type, per dog picture, per journal picture, per news page,
            // plus one for the front page. With 3 dogs, 4 dog pictures and 2 journal pictures this
            // gives 3*2+4+2+2+1 = 15. The total is at least 3, so the division never divides by
            // zero.
            double generateTasks = 0, totalTasks = (DataStore.Dogs.Entities.Values.Count * linkTypeForProcessOnDogPage.Length)
                + CountDogPictures()
                + CountJournalPictures()
                + newsPageTypes.Length + 1;
            // An initial report of 0 lets the caller cancel before any page is rendered.
            bool incrementCounter = generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
            if (incrementCounter == false) return null;
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                foreach (LinkType linkType in linkTypeForProcessOnDogPage)
                {
                    if (incrementCounter == false) return null;
                    generateTasks++;
                    tempFileInfo = new UploadFileInfo();
                    args.LType = linkType;
                    args.GUID = dog.Id;
                    // A request with no handler or no page is skipped but still counts as a
                    // finished step.
                    if (ProcessUploadRequest(args, FileStreamType.MemoryStream, ref tempFileInfo))
                    {
                        outputList.Add(tempFileInfo);
                    }
                    incrementCounter = generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
                }

                foreach (DogPicture dogPicture in dog.DogPictures.Values)
                {
                    if (incrementCounter == false) return null;
                    generateTasks++;
                    tempFileInfo = new UploadFileInfo();
                    tempFileInfo.fileName = string.Format("{0}.jpg", dogPicture.Id.ToString());
                    MemoryStream inStream = new MemoryStream(dogPicture.EditedFileData.Value);
                    Image inImg = Image.FromStream(inStream);
                    // Pictures larger than 620 by 510 in either direction are scaled to fit;
                    // smaller ones are uploaded as their original bytes. The decoded Image is used
                    // only to read its size.
                    if (inImg.Width > 620 || inImg.Height > 510)
                    {
                        tempFileInfo.fileStream = new MemoryStream(ImageUtility.ZoomImageToBounds(dogPicture.EditedFileData.Value, 620, 510));
                    }
                    else
                    {
                        tempFileInfo.fileStream = new MemoryStream(dogPicture.EditedFileData.Value);
                    }
                    inImg.Dispose();
                    outputList.Add(tempFileInfo);
                    incrementCounter = generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
                }
            }

	     // Cancellation is checked once per journal, not per picture, so a journal's pictures all
	     // finish once it has started.
	     foreach(Journal journal in DataStore.Journal.Entities.Values)
	     {
		     if(incrementCounter == false) return null;

		     foreach(JournalPicture journalPicture in journal.JournalPictures.Values)
		     {
			     generateTasks++;
			     tempFileInfo = new UploadFileInfo();
			     tempFileInfo.fileName = string.Format("{0}.jpg", journalPicture.Id.ToString());
			     MemoryStream inStream = new MemoryStream(journalPicture.EditedFileData.Value);
			     Image inImg = Image.FromStream(inStream);
			     // Same rule as dog pictures, with a 327 by 280 bound.
			     if (inImg.Width > 327 || inImg.Height > 280)
			     {
				     tempFileInfo.fileStream = new MemoryStream(ImageUtility.ZoomImageToBounds(journalPicture.EditedFileData.Value, 327, 280));
			     }
			     else
			     {
				     tempFileInfo.fileStream = new MemoryStream(journalPicture.EditedFileData.Value);
			     }
			     inImg.Dispose();
			     outputList.Add(tempFileInfo);
			     incrementCounter = generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
		     }
	     }

            // The Data values "index" and "news" reach the Other branch of ProcessClick, which
            // maps them to the start and news handlers.
            foreach(string NewsPageType in newsPageTypes)
            {
                if (incrementCounter == false) return null;
                generateTasks++;
                tempFileInfo = new UploadFileInfo();
                args.LType = LinkType.Other;
                args.Data = NewsPageType;
                if (ProcessUploadRequest(args, FileStreamType.MemoryStream, ref tempFileInfo)) {
                    outputList.Add(tempFileInfo);
                }
                incrementCounter = generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
            }
            

            if (incrementCounter == false) return null;
            

            //Generate pictures for slideshow if needed
		    if(DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SlideShow)
		    {
                outputList.AddRange(TemplateDataServices.GenerateSlideShowXMLFilesForUpload());		    
		    }
		    else if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SinglePicture)
		    {
			    //Only resize the picture if needed , because the Front page pictures are stored as a collection.
			    foreach (FrontPagePicture fpp in DataStore.FrontPagePicture.Entities.Values)
			    {
				    tempFileInfo = new UploadFileInfo();
				    tempFileInfo.fileName = string.Format("{0}.jpg", fpp.Id.ToString());
				    MemoryStream inStream = new MemoryStream(fpp.EditedFileData.Value);
				    Image inImg = Image.FromStream(inStream);
				    if (inImg.Width > 692)
				    {
					    // Keeps the aspect ratio at width 692, truncated to int: a 1384 by 900
					    // picture becomes 692 by 450.
					    float height = (float) inImg.Height/(float) inImg.Width*692.0f;
					    tempFileInfo.fileStream =
						    new MemoryStream(
							    ImageUtility.ZoomImageToBounds(fpp.EditedFileData.Value, 692, (int) height));
				    }
				    else
				    {
					    tempFileInfo.fileStream = new MemoryStream(fpp.EditedFileData.Value);
				    }
				    inImg.Dispose();
				    outputList.Add(tempFileInfo);
			    }
		    }

            generateTasks++;
            incrementCounter =generateWebsiteForUploadProgressCallBack(generateTasks / totalTasks);
            if (incrementCounter == false) return null;

            // Puts the HTML-encoded kennel name into an empty title element of every file whose
            // name contains ".htm", including ".html". Kennel name "A&B" gives
            // "<title>A&amp;B</title>". Only all-lowercase or all-uppercase empty title tags are
            // replaced.
            foreach (UploadFileInfo ufi in outputList)
            {
                if (ufi.fileName.ToLowerInvariant().Contains(".htm")) {
                    string oldTitle = "<title></title>";
                    string newTitle = "<title>" + HttpUtility.HtmlEncode(DataStore.KennelInformation.KennelName.Value) + "</title>";

                    string modifiedContent = string.Empty;
                    // The reader is not disposed because disposing a StreamReader closes the
                    // stream, which must stay open for the upload.
                    StreamReader oldContentReader = new StreamReader(ufi.fileStream);
                    string oldContent = oldContentReader.ReadToEnd();

                    if( oldContent.Contains(oldTitle)) {
                        modifiedContent = oldContent.Replace(oldTitle, newTitle);
                    } else if(oldContent.Contains(oldTitle.ToUpperInvariant())) {
                        modifiedContent = oldContent.Replace(oldTitle.ToUpperInvariant(), newTitle);
                    }
                    // Rewinding is needed even when nothing is replaced, so the upload reads the
                    // page from the start.
                    ufi.fileStream.Position = 0;
                    if (!String.IsNullOrEmpty(modifiedContent)) {
                        // The new text is never shorter than the old, so no old bytes remain past
                        // its end. The writer is flushed but not disposed, because disposing would
                        // close the stream.
                        StreamWriter updatedStreamData = new StreamWriter(ufi.fileStream);
                        updatedStreamData.WriteLine(modifiedContent);
                        updatedStreamData.Flush();
                        ufi.fileStream.Position = 0;
                    }
                }
            }


            
            if (incrementCounter == false) return null;
	        // The settings page is produced after the title pass and is written as the
	        // stylesheet, so it never goes through the title replacement.
	        tempFileInfo = new UploadFileInfo();
            args.LType = LinkType.Settings;
            // The settings page is written with the StyleSheet stream type rather than as a memory
            // stream page.
            if (ProcessUploadRequest(args, FileStreamType.StyleSheet, ref tempFileInfo))
            {
                outputList.Add(tempFileInfo);
            }

            // Reports completion; the callback's answer is ignored here, so a cancel at this point
            // no longer discards the list.
            generateWebsiteForUploadProgressCallBack( totalTasks / totalTasks);
            return outputList;
        }

        /// <summary>
        /// Repeats the startup cleanup of GUID-named temp pictures. The outer catch also absorbs
        /// failures from reading the temp folder, so exit is never interrupted.
        /// </summary>
        public void NotifyAppExit()
        {
            //Clean up the Uploaded images( if any are there in the temp folder)
            //Remove only the temporarily generated pictures which can be generated again.
            try
            {
                Regex r = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                string[] tempDirectoryFiles = Directory.GetFiles(Path.GetTempPath(), "*.jpg");
                foreach (string imageFileName in tempDirectoryFiles)
                {
                    //only remove the GUID.jpg images.
                    if (r.IsMatch(imageFileName))
                    {
                        try
                        {
                            File.Delete(imageFileName);
                        }
                        catch (Exception) { /*Do nothing*/ }
                    }
                }
            }
            catch (Exception) 
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Chains ProcessClick, the click handler's page handler, and the page's display step. Any
        /// missing link returns false with fileInfo holding only an empty stream.
        /// </summary>
        bool ProcessUploadRequest(PreviewEventArgs args, FileStreamType streamType, ref UploadFileInfo fileInfo)
        {
            IClickHandler ch = null;
            IPageHandler ph = null;
            fileInfo.fileStream = new MemoryStream();
            if ((ch = ProcessClick(args)) == null)
            {
                return false;
            }
            if ((ph = ch.ProcessWebPage(args)) == null)
            {
                return false;
            }
            // Upload mode is started before the page is displayed, so the page renders into the
            // upload output.
            ph.InitializeUpload();
            // PassToNextHandler means this page produced nothing; FinalizeUpload is still called,
            // with no stream, to end upload mode before returning false.
            if (DisplayWebPageResult.PassToNextHandler == ph.DisplayWebPage())
            {
                ph.FinalizeUpload(streamType, null);
                return false;
            }
            // The file name comes from the page handler, and events are unregistered only on this
            // success path.
            fileInfo.fileName = ph.FinalizeUpload(streamType, fileInfo.fileStream);
            ph.UnRegisterEvents();
            return true;
           
        }

        # region TemplateSpecificWizards
        /// <summary>
        /// Forwards a settings-store change as the template's own event, with this handler as
        /// sender.
        /// </summary>
        private void InactiveTemplateChangeEvent(object sender, EventArgs e)
        {
            Utility.FireEvent(this.NotifyTemplateSpecficInactiveWizardChangeEvent, this);
        }

        /// <summary>
        /// Subscribes only when all three arguments are non-null and the wizard is exactly a
        /// WebSiteSettingsWizard. Each call adds another subscription, so calls must be paired with
        /// UnRegisterTemplateSpecificInactiveWizard.
        /// </summary>
        public void RegisterTemplateSpecificInactiveWizard(
            IWizard wiz,
            ILeafWizard leafWiz,
            IWizardStep wizStep)
        {
            if (wiz == null || leafWiz == null || wizStep == null) return;
            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {
                SimpleTemplateDataStore.WebSiteSettingsDataStore.EntityChanged += new EventHandler<EntityEventArgs<SimpleTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);
            }
        }

        public void UnRegisterTemplateSpecificInactiveWizard(
            IWizard wiz,
            ILeafWizard leafWiz,
            IWizardStep wizStep)
        {
            if (wiz == null || leafWiz == null || wizStep == null) return;
            if (wiz.GetType() == typeof(WebSiteSettingsWizard))
            {
                // A new delegate for the same method and target compares equal, so this removes
                // one subscription added by the register method.
                SimpleTemplateDataStore.WebSiteSettingsDataStore.EntityChanged -= new EventHandler<EntityEventArgs<SimpleTemplateWebSiteSettings>>(InactiveTemplateChangeEvent);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
