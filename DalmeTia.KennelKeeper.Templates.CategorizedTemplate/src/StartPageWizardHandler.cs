/*
 * Builds the front page of the categorized template's website. Each DisplayWebPage call starts two
 * background threads that resize dog and journal pictures into the temp folder, then opens the
 * page for the current front page style: a single hero image, a slideshow read from a generated
 * data.xml, or a custom page. The front page HTML is rebound through a filter that unwraps links
 * to dogs not shown on the website. Changing the style setting fires
 * FrontPageStyleSetting_ValueChanged, which displays the page again. UnRegisterEvents undoes the
 * subscriptions and bindings and deletes the slideshow files it tracked.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using System.Xml.Serialization;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

using System.Drawing.Imaging;
using System.Drawing;
using DalmeTia.KennelKeeper;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
	public class StartPageWizardHandler : DefaultPageHandler
	{
        /// <summary>
        /// Name of the slideshow description file, written to and deleted from _slideshowDir.
        /// </summary>
        const String XML_NAME = "data.xml";
        /// <summary>
        /// Placeholder image used when there is no picture to show, both as the hero image and as
        /// the only slideshow entry.
        /// </summary>
        const String DEFAULT_IMAGE = "questionmark.jpg";
        /// <summary>
        /// Width cap in pixels for the hero and slideshow images; height is scaled to keep the
        /// aspect ratio.
        /// </summary>
        const int MAX_IMAGE_SIZE = 600;

        /// <summary>
        /// Joined to file names with plain string concatenation, so the path must already end with
        /// a directory separator.
        /// </summary>
        private string _slideshowDir;
        /// <summary>
        /// File names of slideshow images written by SetupFrontPageSlideShow; UnRegisterEvents
        /// deletes them and clears the list.
        /// </summary>
        private List<String> _frontPageImages;
        /// <summary>
        /// Cached style; set in the constructor and refreshed by FrontPageStyleSetting_ValueChanged
        /// before each redisplay.
        /// </summary>
        private WebSiteSettings.FrontPageStyle _frontPgStyle;

        // for front page image
        BindableListWithElementTypeItemChanged _frontPicture;
        /// <summary>
        /// Binding of the front page HTML to the "websiteDesc" element; replaced on every
        /// DisplayWebPage.
        /// </summary>
        BindableElement<String> _frontPageHtml;

        /// <summary>
        /// Built once and shared by every instance, so each new hero binding gets the same item
        /// setup callback.
        /// </summary>
        static MultiImageSetup<FrontPagePicture> frontPageImageSetup;

        public StartPageWizardHandler(IWizard wiz)
		{
            // Reads the style when the handler is built, so the first DisplayWebPage has a style
            // to branch on.
            _frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;

            _slideshowDir = TemplateDataServices.Path;
            _frontPageImages = new List<string>();
		}

        static FormatHtml<String> FormatHtmlObj = delegate(String value)
        {
            // Matches GUID-shaped tokens followed by "html", the form used for links to a dog's
            // page.
            Regex regex = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            string value1 = regex.Replace(value, new MatchEvaluator(FixLinkWithAnchor));

            // Collapses "page.html/#anchor" into "page.html#anchor" and drops a slash just before
            // the closing quote of a tag. The same cleanup runs again after the anchors are
            // unwrapped.
            value1 = value1.Replace(".html/#", ".html#");
            value1 = value1.Replace("/\">", "\">");

            // Matches a whole anchor element; group 1 captures the href value, quoted or bare,
            // with any other attributes allowed before or after it.
            Regex regex2 = new Regex("<a\\s+(?:(?:\\w+\\s*=\\s*)(?:\\w+|\"[^\"]*\"|'[^']*'))*?\\s*href\\s*=\\s*(\\w+|\"[^\"]*\"|'[^']*')(?:(?:\\s+\\w+\\s*=\\s*)(?:\\w+|\"[^\"]*\"|'[^']*'))*?>.+?</a>",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            string value2 = regex2.Replace(value1, new MatchEvaluator(RemoveLinks));
            value2 = value2.Replace(".html/#", ".html#");
            value2 = value2.Replace("/\">", "\">");

            return value2;
        };

        #region FixLinkWithAnchor

        /// <summary>
        /// Turns a matched dog link into a marker when the dog can't be linked to. The match ends
        /// in ".html", so dropping its last five characters leaves the GUID. Links to dogs that
        /// exist and have ShowOnWebsite set stay as they are. Any other link becomes
        /// "REMOVETHISLINK.html", which RemoveLinks then unwraps.
        /// </summary>
        internal static string FixLinkWithAnchor(Match m)
        {
            Dog d;
            string subValue = m.Value.Substring(0, m.Value.Length - ".html".Length);
            Guid linkGuid = new Guid(subValue);

            if (DataStore.Dogs.Entities.TryGetValue(linkGuid, out d) && d.ShowOnWebsite.Value)
            {
                return m.Value;
            }
            else
            {
                return "REMOVETHISLINK.html";
            }
        }

        /// <summary>
        /// Replaces a marked anchor with its inner text. The text is everything between the
        /// "&gt;" that ends the opening tag and the final "&lt;/a&gt;". For "&lt;a
        /// href='REMOVETHISLINK.html'&gt;&lt;b&gt;Rex&lt;/b&gt;&lt;/a&gt;" this yields
        /// "&lt;b&gt;Rex&lt;/b&gt;".
        /// </summary>
        internal static string RemoveLinks(Match m)
        {
            if (m.Value.Contains("REMOVETHISLINK.html"))
            {
                int outerCloseIndex = m.Value.LastIndexOf("</a>", StringComparison.InvariantCultureIgnoreCase);
                string subValue = m.Value.Substring(0, outerCloseIndex);
                // The search begins just past the href value, found by its offset within the
                // match, so the first ">" found is the one that closes the opening tag.
                int outerOpenIndex = subValue.IndexOf(">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);

                return m.Value.Substring(outerOpenIndex + 1, outerCloseIndex - outerOpenIndex - 1);
            }
            else
            {
                return m.Value;
            }
        }

        #endregion

        /// <summary>
        /// Re-reads the style and rebuilds the page; DisplayWebPage subscribes this handler.
        /// </summary>
        private void FrontPageStyleSetting_ValueChanged(Object sender, EventArgs e)
        {
            _frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
            DisplayWebPage();
        }

        /// <summary>
        /// Writes each of the dog's pictures to the temp folder as "&lt;picture id&gt;.jpg", fitted
        /// inside 488 by 366 pixels. Files that already exist are skipped, so each picture is
        /// rendered only once. SyncComplete goes false only when a new file is started, and the
        /// calling thread sets it back to true when it finishes. A picture that fails to decode or
        /// save is skipped and the loop continues.
        /// </summary>
        private void GenerateDogImage(Dog d)
        {
            int maxWidth = 488;
            int maxHeight = 366;

            String tempFileName;

            foreach (DogPicture dp in d.DogPictures.Values)
            {
                // Path.GetTempPath ends with a separator, so the id can be appended directly.
                tempFileName = string.Format("{0}{1}.jpg", Path.GetTempPath(), dp.Id);

                if (!File.Exists(tempFileName))
                {
                    try
                    {
                        GenerateImages.SyncComplete = false;

                        MemoryStream ms = new MemoryStream(dp.EditedFileData.Value);
                        Image img = Image.FromStream(ms);

                        if (img.Width > maxWidth || img.Height > maxHeight)
                        {
                            // ZoomImageToBounds takes the original bytes; the decoded image is
                            // disposed once the scaled copy exists.
                            Image img1 = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), maxWidth, maxHeight)));
                            img.Dispose();

                            img = img1;
                        }

                        img.Save(tempFileName);
                        img.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as GenerateDogImage for one journal picture, but bounded to 327 by 280
        /// pixels and flagged through SyncJournalComplete.
        /// </summary>
        private void GenerateJournalImage(JournalPicture jp)
        {
            string tempFileName = string.Format("{0}{1}.jpg", Path.GetTempPath(), jp.Id);

            if (!File.Exists(tempFileName))
            {
                try
                {
                    GenerateImages.SyncJournalComplete = false;

                    MemoryStream ms = new MemoryStream(jp.EditedFileData.Value);
                    Image img = Image.FromStream(ms);

                    if (img.Width > 327 || img.Height > 280)
                    {
                        Image img1 = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), 327, 280)));
                        img.Dispose();

                        img = img1;
                    }

                    img.Save(tempFileName);
                    img.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // Removing the handler before adding it keeps repeated calls from subscribing it
            // twice, which would redisplay the page twice per change.
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= FrontPageStyleSetting_ValueChanged;
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged += FrontPageStyleSetting_ValueChanged;
            
            // Dog images render off the UI thread. A background thread doesn't keep the process
            // alive, and the finally block raises SyncComplete even if the loop is interrupted.
            Thread t = new Thread(delegate()
            {
                try
                {
                    try
                    {
                        // Front picture for dogs page
                        foreach (Dog d in DataStore.Dogs.Entities.Values)
                        {
                            // Only dogs shown on the website get a rendered image.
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
                }
                finally
                {
                    GenerateImages.SyncComplete = true;
                }
            });

            t.IsBackground = true;
            // STA apartment, set before Start as the API requires, for the System.Drawing work
            // done on this thread.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

            // journal images

            Thread t1 = new Thread(delegate()
            {
                try
                {
                    try
                    {
                        // Every journal picture is rendered, with no visibility filter.
                        foreach (JournalPicture jp in DataStore.JournalPictures.Entities.Values)
                        {
                            GenerateJournalImage(jp);
                        }
                    }
                    catch (ThreadInterruptedException)
                    {
                        Thread.ResetAbort();
                    }
                }
                finally
                {
                    GenerateImages.SyncJournalComplete = true;
                }
            });

            t1.IsBackground = true;
            t1.SetApartmentState(ApartmentState.STA);
            t1.Start();

            // Front Page Styles

            if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                // Single picture style: opens the page, refreshes the shared settings handlers,
                // then replaces any earlier hero binding with a new one.
                updateWeb.GoToUrl("default.html");
                CatTemplateUserSpecificWebSiteSettings.Update();

                if (_frontPicture != null)
                {
                    _frontPicture.Dispose();
                }

                _frontPicture = SetupFrontPageImage();
            }
            else if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SlideShow)
            {
                // The slideshow data is written before navigating, so the page reads an up-to-date
                // data.xml.
                SetupFrontPageSlideShow();

                updateWeb.GoToUrl("defaultslideshow.html");
                CatTemplateUserSpecificWebSiteSettings.Update();
            }
            else if (_frontPgStyle == WebSiteSettings.FrontPageStyle.Custom)
            {
                // has own custom webpage

                updateWeb.GoToUrl("defaultCustom.html");
                // Custom style only opens its page and refreshes the shared settings handlers; no
                // images are prepared for it.
                CatTemplateUserSpecificWebSiteSettings.Update();
            }

            // replace any invalid links to animals not displayed
            if (_frontPageHtml != null)
            {
                // The earlier binding is disposed before a new one is created for the same
                // element.
                _frontPageHtml.Dispose();
            }

            // Binds FrontPageHtml to the "websiteDesc" editor element through FormatHtmlObj, so
            // links to hidden dogs are unwrapped when displayed.
            _frontPageHtml = new BindableElement<String>(ElementType.CKeditor, "websiteDesc", DataStore.WebSiteSettings.FrontPageHtml, FormatHtmlObj, false, string.Empty, DataType.Html);

            return DisplayWebPageResult.Updated;
        }

        #region 
        // Front Page Style 1 Functions

        // this will handle the one image style of the front page

        static BindableListWithElementTypeItemChanged SetupFrontPageImage()
        {
            // Setup the database control - img and imges setup
            string domIdPrefix = "Images";

            // The hero binding takes all front page pictures; each one is turned into a setup
            // entry.
            BindableDictionary<Guid, FrontPagePicture> bindableList = DataStore.FrontPagePicture.Entities;
            // Resizes the hero image into the temp folder and returns "guid?file?width?height".
            // AddFrontPageImageItem splits that string on '?'.
            FormatHtmlWithGuid<FrontPagePicture> formatHtml = delegate(FrontPagePicture value, Guid guid)
            {
                string tempFileName = string.Empty;
                string width = string.Empty;
                string height = string.Empty;

                if (value.EditedFileData.Value != null)
                {
                    // The temp file is named after the binding's guid. A picture with no edited
                    // data leaves the file name, width and height empty, which gives "guid???".
                    tempFileName = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
                    MemoryStream ms = new MemoryStream(value.EditedFileData.Value);
                    Image img = Image.FromStream(ms);

                    if (img.Width > MAX_IMAGE_SIZE)
                    {
                        // Keeps the aspect ratio at the capped width. For example, 1200 by 900
                        // gives nh = 900 / 1200 * 600 = 450, so the image is zoomed into 600 by
                        // 450.
                        float nh = (float)img.Height / (float)img.Width * MAX_IMAGE_SIZE;
                        Image img1 = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), MAX_IMAGE_SIZE, (int)nh)));
                        img.Dispose();

                        img = img1;
                    }

                    img.Save(tempFileName);
                    width = img.Width.ToString();
                    height = img.Height.ToString();
                    img.Dispose();
                }

                return string.Format("{0}?{1}?{2}?{3}", guid, tempFileName, width, height);
            };

            // The delegate is created on first use only and then reused.
            if (frontPageImageSetup == null)
            {
                frontPageImageSetup = AddFrontPageImageItem;
            }

            return new BindableListWithElementTypeItemChanged(domIdPrefix, bindableList, formatHtml, frontPageImageSetup, HTMLFormatType.OneMultipleImage, "Images", MAX_IMAGE_SIZE.ToString(), ElementType.Images, null);
        }

        #region Handler Functions

        /// <summary>
        /// Appends one hero setup entry "index^home_hero^url^width^height", where index is
        /// imageCount plus one. With an empty imageStr the placeholder is used, so imageCount 0
        /// gives "1^home_hero^questionmark.jpg^434^400". Otherwise the url is "guid?file", the size
        /// comes from the string, and the temp file is added to imageList.
        /// </summary>
        private static void AddFrontPageImageItem(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, FrontPagePicture> bindableList, string linkQuery)
        {
            string tempFileName = null;

            string imageUrl = DEFAULT_IMAGE;
            string width = "434";
            string height = "400";

            if (!string.IsNullOrEmpty(imageStr))
            {
                // Splits the "guid?file?width?height" string built by formatHtml in
                // SetupFrontPageImage into four fields.
                string[] file_settings = imageStr.Split('?');

                tempFileName = file_settings[1];
                imageList.Add(tempFileName);

                imageUrl = string.Format("{0}?{1}", file_settings[0], file_settings[1]);
                width = file_settings[2];
                height = file_settings[3];
            }

            imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "home_hero", imageUrl, width, height));
        }

        #endregion

        #endregion

        #region Front Page Style 2 Functions

        // this will create and populate the data.xml file for the template

        private void SetupFrontPageSlideShow()
        {
            // Copy default image - if has no pictures
            TemplateDataServices.CopyBinaryFileToTemplatePath(DEFAULT_IMAGE, "photos.questionmark.jpg");

            // Create photo items and generate resized images

            List<FileDataFormat> items = new List<FileDataFormat>();
            
            // A picture joins the slideshow only if it has original data and at least one linked
            // dog shown on the website. The first such dog's display name becomes the caption.
            foreach (Picture p in DataStore.Pictures.Entities.Values)
            {
                bool dogFound = false;
                string dogName = string.Empty;

                // Create resized image with its Id as part of the name
                if (p.OriginalFileData.Value != null)
                {
                    foreach (DogPicture d in p.PictureDogPictures.Values)
                    {
                        if (d.Dog.Child.ShowOnWebsite.Value)
                        {
                            dogFound = true;
                            dogName = d.Dog.Child.GetDisplayName();
                            break;
                        }
                    }

                    if (dogFound)
                    {
                        // Resized files are named by picture Id and reused when present, so each
                        // picture is resized only once while the file stays in the slideshow
                        // folder.
                        string imgName = string.Format("{0}{1}.jpg", _slideshowDir, p.Id.ToString());
                        Image img;

                        if (File.Exists(imgName))
                        {
                            img = Image.FromFile(imgName);
                        }
                        else
                        {
                            MemoryStream ms = new MemoryStream(p.OriginalFileData.Value);
                            img = Image.FromStream(ms);

                            if (img.Width > MAX_IMAGE_SIZE)
                            {
                                // Scales to a width of 600. For example, 1500 by 1000 gives scalef
                                // of about 0.667 and newh 400.
                                double scalef = (double)img.Height / (double)img.Width;
                                int newh = (int)(scalef * MAX_IMAGE_SIZE);
                                img = new Bitmap(img, MAX_IMAGE_SIZE, newh);
                            }

                            img.Save(imgName, ImageFormat.Jpeg);
                        }

                        FileDataFormat fileData = new FileDataFormat();
                        fileData.name = string.Format("{0}.jpg", p.Id.ToString());
                        // Sizes are stored as short in the XML entry.
                        fileData.width = (short)img.Width;
                        fileData.height = (short)img.Height;
                        fileData.caption = dogName;

                        img.Dispose();

                        items.Add(fileData);
                        _frontPageImages.Add(fileData.name);
                    }
                }
            }

            // With no matching pictures the slideshow still gets one entry: the placeholder copied
            // at the start.
            if (items.Count == 0)
            {
                items.Add(AddEmptyImage());
            }

            XmlAttributes xml = new XmlAttributes();
            // Overrides serialization of photo.Items so each FileDataFormat is written as a "file"
            // element.
            xml.XmlElements.Add(
                new XmlElementAttribute("file", typeof(FileDataFormat)));

            // create xml attributes
            XmlAttributeOverrides xOver = new XmlAttributeOverrides();

            // add xml node
            xOver.Add(typeof(photo), "Items", xml);

            // Create Object xml is going to serialise
            photo p1 = new photo();
            p1.Items = items.ToArray();

            // Serialize the data
            TextWriter writer = new StreamWriter(_slideshowDir + XML_NAME);
            // Writes data.xml into the slideshow folder, replacing any earlier file.
            XmlSerializer s = new XmlSerializer(typeof(photo), xOver);
            s.Serialize(writer, p1);
            writer.Close();
        }

        /// <summary>
        /// Slideshow entry for the placeholder, using the same 434 by 400 default as the hero
        /// setup.
        /// </summary>
        private static FileDataFormat AddEmptyImage()
        {
            FileDataFormat fileData = new FileDataFormat();
            fileData.name = DEFAULT_IMAGE;
            fileData.width = 434;
            fileData.height = 400;
            fileData.caption = "No image found in database.";

            return fileData;
        }

        #endregion

        /// <summary>
        /// Releases what DisplayWebPage set up: the shared settings handlers, the style
        /// subscription, the tracked image files, and both bindings.
        /// </summary>
        public override void UnRegisterEvents()
        {
            // Reload website next time to release / delete images

            CatTemplateUserSpecificWebSiteSettings.Dispose();

            // After unsubscribing, later style changes no longer redisplay through this instance.
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= FrontPageStyleSetting_ValueChanged;

            // Release images / delete images

            if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                // Delete previous images
                foreach (String fileName in _frontPageImages)
                {
                    File.Delete(_slideshowDir + fileName);
                }

                File.Delete(_slideshowDir + XML_NAME);
            }

            // The list is cleared whatever the style, so later deletes only cover files tracked
            // after this point.
            _frontPageImages.Clear();

            if (_frontPicture != null)
            {
                _frontPicture.Dispose();
            }

            _frontPageHtml.Dispose();
        }

        /// <summary>
        /// No-op: the page is rebuilt only through DisplayWebPage.
        /// </summary>
        public override void Update()
        {

        }

        #region Abstraction Members

        /// <summary>
        /// No-op: this handler is not tied to an entity, which is also why GetEntity returns null.
        /// </summary>
        public override void SetEntity(IEntity e)
        {

        }

        /// <summary>
        /// This handler offers no query info; callers get NotSupportedException.
        /// </summary>
        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IPageHandler Members

        public override string UploadFileName
		{
			get 
			{
                // The front page is uploaded as the site's index page.
                return "index.html";
            }
		}

		public override IEntity GetEntity()
		{
			return null;
		}

		/// <summary>
		/// Equality is by type only: any two StartPageWizardHandler instances count as equal, and
		/// null never does.
		/// </summary>
		public override bool Equals(IPageHandler iPageHandler)
		{
            if (iPageHandler == null)
            {
                return false;
            }
            else if (!(iPageHandler is StartPageWizardHandler))
            {
                return false;
            }

            return true;
		}

        /// <summary>
        /// Never asks for a forced update.
        /// </summary>
        public override bool ForceUpdate()
        {
            return false;
        }

        #endregion
    }
}
