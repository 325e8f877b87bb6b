/*
 * Builds the template's start page. Each display starts two background threads that write
 * size-capped JPEG copies of dog and journal pictures to the temp folder. It then points the
 * browser at one of three front-page variants chosen by the stored style, and binds the front-page
 * HTML through a formatter that rewrites dog links. The single-picture style binds front-page
 * pictures through a formatter whose "?"-joined output UpdateFrontPageImage parses, while the
 * slide-show style writes resized photos and an XML manifest into the template folder.
 * UnRegisterEvents expects DisplayWebPage to have run, since it disposes the HTML binding without
 * a null check.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.Threading;
using System.Drawing;
using System.IO;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class StartPageWizardHandler : DefaultPageHandler
    {
        /// <summary>
        /// Manifest file name written into _slideshowDir by SetupFrontPageSlideShow and deleted by
        /// UnRegisterEvents.
        /// </summary>
        const string XML_NAME = @"data.xml";
        /// <summary>
        /// Placeholder image, copied into the template as "photos." plus this name, and used by
        /// UpdateFrontPageImage and AddEmptyImage when no picture data exists.
        /// </summary>
        const string DEFAULT_IMAGE = @"questionmark.jpg";
        /// <summary>
        /// Width cap in pixels for front-page and slide-show images; heights follow the aspect
        /// ratio. It is also passed as text to the front-image binding.
        /// </summary>
        const int MAX_IMAGE_SIZE = 550;

        /// <summary>
        /// Template folder that receives slide-show JPEGs and the manifest.
        /// </summary>
        string _slideshowDir;
        /// <summary>
        /// Slide-show file names written so far; UnRegisterEvents deletes and clears them, and
        /// until then they accumulate across displays.
        /// </summary>
        List<string> _frontPageImages;
        /// <summary>
        /// Cached copy of the style setting, refreshed by FrontPageStyleSetting_ValueChanged.
        /// </summary>
        WebSiteSettings.FrontPageStyle _frontPgStyle;
        BindableElement<string> _frontPageHtml;
        BindableListWithElementTypeItemChanged _frontPicture;
        /// <summary>
        /// Created on first use and shared by every instance, so later single-picture displays
        /// reuse the same UpdateFrontPageImage setup.
        /// </summary>
        static MultiImageSetup<FrontPagePicture> frontPageImageSetup;

        /// <summary>
        /// Only reads the style; the change handler is attached in DisplayWebPage, not here.
        /// </summary>
        public StartPageWizardHandler(IWizard wiz)
        {
            _frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
            _slideshowDir = TemplateDataServices.Path;
            _frontPageImages = new List<string>();                
        }

        /// <summary>
        /// Re-reads the style and redisplays, which restarts the image threads and rebuilds the
        /// bindings.
        /// </summary>
        void FrontPageStyleSetting_ValueChanged(object sender, EventArgs e)
        {
            _frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
            DisplayWebPage();
        }

        #region Dog & Puppies Page

        /// <summary>
        /// Method loops through all the pictures looking for pictures with associated dogs and pictures.
        /// It then gets sent to this method if a dog is found.  If Show on Website is check a quality version of the 
        /// pciture is generated if it's above a certain size.  This is then looped through and sent to the template.
        /// </summary>
        void GenerateDogImage(Dog d)
        {
            // An image is scaled only when it is strictly larger in either dimension. 600x400 is
            // zoomed because 600 > 545, while 545x468 is saved unchanged.
            int kMaxImageWidth = 545;
            int kMaxImageHeight = 468;
            string imagePath;
            
            foreach (DogPicture p in d.DogPictures.Values)
            {
                // A failure on one picture is swallowed and the loop moves on to the next.
                try
                {
                    // Files are named after the picture id in the temp folder; a file left by an
                    // earlier run is reused without comparing it to the current data.
                    imagePath = Path.GetTempPath() + p.Id + ".jpg";

                    if (File.Exists(imagePath))
                        continue;
                    else
                    {
                        // Cleared only when a new image is actually written; the thread's finally
                        // sets it back to true after the loop.
                        GenerateImages.SyncComplete = false;
                        MemoryStream ms = new MemoryStream(p.EditedFileData.Value);
                        Image i1 = Image.FromStream(ms);
                        if (i1.Width > kMaxImageWidth || i1.Height > kMaxImageHeight)
                        {
                            // The zoom works on the original bytes copied out of the stream, and
                            // the full-size image is disposed before being replaced.
                            Image temp = Image.FromStream(new MemoryStream(Binding.ImageUtility.ZoomImageToBounds(ms.ToArray(), kMaxImageWidth, kMaxImageHeight)));
                            i1.Dispose();
                            i1 = temp;
                        }
                        
                        i1.Save(imagePath);
                        i1.Dispose();
                    }
                }
                catch (Exception) { }
            }
        }

        #endregion

        #region Journal Page

        /// <summary>
        /// Generates a common quality image for the Journal Entry pictures.
        /// </summary>
        void GenerateJournalImage(JournalPicture jp)
        {                
            // Same rule as dog images with a 327x280 box: a 400x200 picture is zoomed because 400
            // > 327.
            const int kJournalImageWidth = 327;
            const int kJournalImageHeight = 280;
            string imagePath = Path.GetTempPath() + jp.Id + ".jpg";

            if (File.Exists(imagePath))
                return;

            try
            {                                       
                GenerateImages.SyncJournalComplete = false;                    
                MemoryStream ms = new MemoryStream(jp.EditedFileData.Value);
                Image i1 = Image.FromStream(ms);
                if (i1.Width > kJournalImageWidth || i1.Height > kJournalImageHeight)
                {
                    Image temp = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), kJournalImageWidth, kJournalImageHeight)));
                    i1.Dispose();
                    i1 = temp;
                }
                
                i1.Save(imagePath);
                i1.Dispose();
            }
            catch (Exception) { }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Receives a GUID-plus-".html" match from the front-page formatter. A shown dog's link is
        /// redirected to "{page}.html#{id}", where the page is the first shown dog in the same
        /// category in dictionary order, which may be the dog itself. An unknown or hidden dog
        /// yields the marker link that RemoveLinks later strips. For example, hidden dog A gives
        /// "REMOVETHISLINK.html"; shown dog A whose category-mate B comes first gives "B.html#A".
        /// </summary>
        internal static string FixLinkWithAnchor(System.Text.RegularExpressions.Match m)
        {
            bool errorFound = false;
            Dog d = null;

            // Drops the five-character ".html" suffix so only the 36-character id reaches the Guid
            // parser.
            string g = m.Value.Substring(0, m.Value.Length - ".html".Length);
            Guid id = new Guid(g);

            if (DataStore.Dogs.Entities.TryGetValue(id, out d))
            {
                //Found, ok so let's see if this guid exists on a shown dog page                    
                if (d.ShowOnWebsite.Value)
                {
                    foreach (Dog d2 in DataStore.Dogs.Entities.Values)
                    {                            
                        if (d.Category.Child == d2.Category.Child && d2.ShowOnWebsite.Value)
                        {
                            string newAddress = string.Format("{0}.html#{1}", d2.Id.ToString(), id.ToString());
                            return newAddress;
                        }

                    }
                }
                else
                    errorFound = true;                    
            }
            else
                errorFound = true;                
                            
            // The marker name must match the text RemoveLinks searches for.
            if(errorFound)
                return "REMOVETHISLINK.html";
            else
                return m.Value;
        }

        /// <summary>
        /// Receives whole anchor elements from regExpLink, where group 1 is the href value. Anchors
        /// pointing at the marker are replaced by their inner text; all others pass through
        /// unchanged.
        /// </summary>
        internal static string RemoveLinks(System.Text.RegularExpressions.Match m)
        {
            //This is our dummy link.  Let's strip out extraneous linkage data
            if (m.Value.Contains(@"REMOVETHISLINK.html"))
            {
                // Keeps only the anchor's inner text: the part between the ">" that ends the
                // opening tag and "</a>", so the marker link disappears but its label stays.
                int dt = m.Value.LastIndexOf(@"</a>", StringComparison.InvariantCultureIgnoreCase);
                string temp = m.Value.Substring(0, dt);
                // Groups[1].Index counts from the start of the whole input, so m.Index is
                // subtracted to search within m.Value. For `<a
                // href="REMOVETHISLINK.html">Rex</a>`, the href spans offsets 8 to 28, ">" is at
                // 29 and "</a>" at 33, so Substring(30, 3) gives "Rex".
                int st = temp.IndexOf(@">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);
                return m.Value.Substring(st + 1, (dt - st) - 1);                    
            }

            return m.Value;
        }
        #endregion

        /// <summary>
        /// Returns Sync at once while both image threads may still be running; completion is
        /// signalled only through the GenerateImages flags.
        /// </summary>
        public override DisplayWebPageResult DisplayWebPage()
        {
            // Removing before adding keeps exactly one subscription of this instance's handler,
            // however often the page is displayed.
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged += new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);

            //Background Thread to process the images.
            Thread t = new Thread(delegate()
            {
                // The finally sets SyncComplete to true whether the loop finishes or is
                // interrupted.
                try
                {
                    // Only dogs marked for the website get images.
                    foreach (Dog d in DataStore.Dogs.Entities.Values)
                    {
                        if (d.ShowOnWebsite.Value)
                        {
                            GenerateDogImage(d);
                        }
                    }
                }
                catch (ThreadInterruptedException)
                {
                    Thread.ResetAbort();
                }
                finally
                {
                    GenerateImages.SyncComplete = true;
                }
            });
            // Background threads do not keep the process alive; both run in STA apartments.
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();


            // Journal pictures are processed for every entry, with no website filter, in parallel
            // with the dog thread.
            Thread t2 = new Thread(delegate()
            {
                try
                {
                    foreach (JournalPicture jp in DataStore.JournalPictures.Entities.Values)
                    {
                        GenerateJournalImage(jp);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    Thread.ResetAbort();
                }
                finally
                {
                    GenerateImages.SyncJournalComplete = true;                        
                }
            });
            t2.IsBackground = true;
            t2.SetApartmentState(ApartmentState.STA);
            t2.Start();

            // Each style navigates to its own page and refreshes the shared settings; any other
            // style value navigates nowhere but still rebinds the HTML.
            if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                this.updateWeb.GoToUrl(@"index.htm");                    
                CatTemplateUserSpecificWebSiteSettings.Update();
                // The previous front-picture binding is disposed before a new one replaces it.
                if (_frontPicture != null)
                    _frontPicture.Dispose();

                _frontPicture = SetupFrontPageImage();                    
            }                    
            else if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SlideShow)
            {
                // The slide-show images and manifest are generated before navigation.
                SetupFrontPageSlideShow();
                this.updateWeb.GoToUrl(@"indexSlideShow.htm");
                CatTemplateUserSpecificWebSiteSettings.Update();
            }
            else if (_frontPgStyle == WebSiteSettings.FrontPageStyle.Custom)
            {
                this.updateWeb.GoToUrl(@"indexCustom.htm");
                CatTemplateUserSpecificWebSiteSettings.Update();
            }

            // The old HTML binding is disposed before being replaced, so only one binding is
            // active.
            if (_frontPageHtml != null)
                _frontPageHtml.Dispose();

            // The formatter runs two passes over the stored front-page HTML: first it redirects or
            // marks dog links, then it replaces marked anchors with their text.
            _frontPageHtml = new BindableElement<string>(ElementType.PageContent, "frontDesc",
            DataStore.WebSiteSettings.FrontPageHtml,
            delegate(string value)
                {                                            

                    // Matches a GUID followed by "html"; each match is handed to
                    // FixLinkWithAnchor.
                    System.Text.RegularExpressions.Regex regExpGU = new System.Text.RegularExpressions.Regex(
                            @"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

                    string g = regExpGU.Replace(value, FixLinkWithAnchor);
                    
                    //Just in case we end up with one of these in the update, remove them
                    g = g.Replace(@".html/#", ".html#");
                    g = g.Replace("/\">", "\">");

                    // Matches a complete anchor element with an href attribute; capture group 1
                    // holds the href value that RemoveLinks relies on.
                    System.Text.RegularExpressions.Regex regExpLink = new System.Text.RegularExpressions.Regex(
                              @"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>",
                              System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

                    //Remove invalid links
                    string tempStripped = regExpLink.Replace(g, RemoveLinks);
                    
                    //Just in case we end up with one of these in the update, remove them
                    tempStripped = tempStripped.Replace(@".html/#", ".html#");
                    tempStripped = tempStripped.Replace("/\">", "\">");
                    return tempStripped;    
                                            
                },
                false, string.Empty, DataType.FileInfo);

            return DisplayWebPageResult.Sync;
        }

        #region Front Page Image / Slide Show

        /// <summary>
        /// The formatter saves each picture to the temp folder under its guid and reports
        /// "guid?path?width?height". Wider images are scaled to a width of 550; for example,
        /// 1100x800 gives height2 = 800/1100*550 = 400, so the bounds are 550x400. A picture
        /// without edited data reports "guid???".
        /// </summary>
        static BindableListWithElementTypeItemChanged SetupFrontPageImage()
        {
            string strKeyForList = "FrontImage";

            var frontImage = DataStore.FrontPagePicture.Entities;

            FormatHtmlWithGuid<FrontPagePicture> html = delegate(FrontPagePicture value, Guid guid)
            {
                string imagePath = string.Empty;
                string width = string.Empty;
                string height = string.Empty;
                //Send up an image of what we have

                if (value.EditedFileData.Value != null)
                {
                    //Save the image off
                    imagePath = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);

                    MemoryStream ms = new MemoryStream(value.EditedFileData.Value);
                    Image i1 = Image.FromStream(ms);
                    if (i1.Width > MAX_IMAGE_SIZE)
                    {
                        float height2 = ((float)i1.Height / (float)i1.Width) * MAX_IMAGE_SIZE;
                        Image temp = Image.FromStream(new MemoryStream(Binding.ImageUtility.ZoomImageToBounds(ms.ToArray(), MAX_IMAGE_SIZE, (int)height2)));
                        i1.Dispose();
                        i1 = temp;
                    }
                    
                    i1.Save(imagePath);
                    width = i1.Width.ToString();
                    height = i1.Height.ToString();
                                                                    
                    i1.Dispose();
                }                    

                // UpdateFrontPageImage splits this on '?', so none of the four fields may contain
                // that character.
                return string.Format("{0}?{1}?{2}?{3}", guid, imagePath, width, height);                    
            };


            // Created once and reused by every later binding.
            if (frontPageImageSetup == null)
                frontPageImageSetup = new MultiImageSetup<FrontPagePicture>(UpdateFrontPageImage);

            return new BindableListWithElementTypeItemChanged(strKeyForList,
                    frontImage, html, frontPageImageSetup, HTMLFormatType.ImageGUIDHref,
                    @"FrontImage", MAX_IMAGE_SIZE.ToString(), ElementType.Image, null);
        }

        /// <summary>
        /// Adds one "index^home_hero^image^width^height" entry per picture, with a 1-based index.
        /// An empty imageStr falls back to the placeholder at 434x400. For imageCount 0 and
        /// "G?p.jpg?550?400", it adds p.jpg to imageList and the entry
        /// "1^home_hero^G?p.jpg^550^400". "G???" adds an empty path and empty sizes.
        /// </summary>
        static void UpdateFrontPageImage(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, FrontPagePicture> bindableList, string linkQuery)
        {
            string imagePath = null;
            string image = DEFAULT_IMAGE;
            string width = "434";
            string height = "400";

            if (!string.IsNullOrEmpty(imageStr))
            {
                string[] parts = imageStr.Split(new char[] { '?' });
                imagePath = parts[1];
                imageList.Add(imagePath);
                image = string.Format("{0}?{1}", parts[0], parts[1]);
                width = parts[2];
                height = parts[3];
            }

            imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "home_hero", image, width, height));
        }

        /// <summary>
        /// Selects pictures that have original data and belong to at least one dog shown on the
        /// website, captioned with the first such dog's display name. Each is cached in the
        /// template folder with a width of at most 550, and all are listed in data.xml.
        /// </summary>
        void SetupFrontPageSlideShow()
        {
            //Copy the default picture into the template path
            TemplateDataServices.CopyBinaryFileToTemplatePath(DEFAULT_IMAGE, @"photos." + DEFAULT_IMAGE);

            List<FileDataFormat> files = new List<FileDataFormat>();

            //Compile a list of images to show random on the start page.
            foreach (Picture p in DataStore.Pictures.Entities.Values)
            {
                bool displayImage = false;
                string caption = string.Empty;

                if (p.OriginalFileData.Value != null)
                {
                    //See if show on website for a dog
                    foreach (DogPicture dp in p.PictureDogPictures.Values)
                    {
                        if (dp.Dog.Child.ShowOnWebsite.Value)
                        {
                            displayImage = true;
                            caption = dp.Dog.Child.GetDisplayName();
                            break;
                        }
                    }

                    if (displayImage)
                    {
                        string dirPath = string.Format("{0}{1}.jpg", _slideshowDir, p.Id.ToString());
                        Image i1;
                        // A cached file is loaded and its actual size is written to the manifest.
                        if (System.IO.File.Exists(dirPath))
                        {
                            //It's already been shrunk, just load it
                            i1 = Image.FromFile(dirPath);
                        }
                        else
                        {                                
                            MemoryStream ms = new MemoryStream(p.OriginalFileData.Value);
                            i1 = Image.FromStream(ms);

                            //Shrink the image
                            if (i1.Width > MAX_IMAGE_SIZE)
                            {
                                // Keeps the aspect ratio: 1100x733 gives r1 ≈ 0.666 and newHeight
                                // 366.
                                double r1 = (double)i1.Height / (double)i1.Width;
                                int newHeight = (int)(r1 * MAX_IMAGE_SIZE);                                    
                                i1 = new Bitmap(i1, MAX_IMAGE_SIZE, newHeight);                                    
                            }                                                               
                            
                            i1.Save(dirPath, ImageFormat.Jpeg);
                            
                        }

                        FileDataFormat fdf = new FileDataFormat();
                        fdf.name = string.Format("{0}.jpg", p.Id.ToString());
                        // The sizes are cast to short for the manifest's fields.
                        fdf.width = (short)i1.Width;
                        fdf.height = (short)i1.Height;
                        fdf.caption = caption;
                        i1.Dispose();

                        files.Add(fdf);
                        // Recorded so UnRegisterEvents can delete the file later.
                        _frontPageImages.Add(fdf.name);

                    }
                }
            }

            // An empty slide show still gets one placeholder entry, so the manifest is never
            // empty.
            if (files.Count == 0)
            {
                files.Add(AddEmptyImage());
            }

            //Setup some attributes so that we write out the XML data file
            XmlAttributes attrs2 = new XmlAttributes();
            attrs2.XmlElements.Add(new XmlElementAttribute("file", typeof(DalmeTia.KennelKeeper.BusinessLogic.FileDataFormat)));
            XmlAttributeOverrides xOver = new XmlAttributeOverrides();
            xOver.Add(typeof(photo), "Items", attrs2);

            photo p1 = new photo();
            p1.Items = files.ToArray();


            // Each call overwrites any earlier manifest.
            TextWriter tw1 = new StreamWriter(_slideshowDir + XML_NAME);
            XmlSerializer x2 = new XmlSerializer(typeof(photo), xOver);
            x2.Serialize(tw1, p1);
            tw1.Close();
        }

        /// <summary>
        /// The size 434x400 and the placeholder name match the fallback in UpdateFrontPageImage.
        /// </summary>
        static FileDataFormat AddEmptyImage()
        {
            FileDataFormat fdf = new FileDataFormat();
            fdf.name = DEFAULT_IMAGE;
            fdf.width = 434;
            fdf.height = 400;
            fdf.caption = "No image found in database.";

            return fdf;
        }            
        #endregion

        #region IPageHandler Support Routines
        /// <summary>
        /// Releases the shared settings handlers, detaches the style handler and deletes slide-show
        /// files, but only when the current style is single picture. File.Delete does not throw for
        /// a file that is already gone. It then clears the name list and disposes both bindings.
        /// </summary>
        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();
            
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);

            if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                //Remove images generated for slide show
                foreach (string s in _frontPageImages)
                {
                    File.Delete(_slideshowDir + s);
                }

                File.Delete(_slideshowDir + XML_NAME);
            }                

            _frontPageImages.Clear();

            if (_frontPicture != null)
                _frontPicture.Dispose();

            _frontPageHtml.Dispose();

        }

        /// <summary>
        /// Update, SetEntity and QueryInfo do nothing; this page binds no entity, which is why
        /// GetEntity returns null.
        /// </summary>
        public override void Update()
        {

        }

        public override void SetEntity(IEntity e)
        {                
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
        }


        /// <summary>
        /// The start page is uploaded as index.html.
        /// </summary>
        public override string UploadFileName
        {
            get { return @"index.html"; }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Any two StartPageWizardHandler instances count as equal, whatever their state.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is StartPageWizardHandler) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Never requests a forced update.
        /// </summary>
        public override bool ForceUpdate()
        {
            return false;
        }
        #endregion

    }
}
