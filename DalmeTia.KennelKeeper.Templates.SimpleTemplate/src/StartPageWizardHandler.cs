/*
 * Builds the template's start page and the files it needs. DisplayWebPage subscribes to front page
 * style changes and starts two background threads that write resized dog and journal pictures as
 * JPEGs into the temp folder. It then opens the page for the current style and binds the front
 * page HTML and the list of shown dogs. For the slideshow style it first writes scaled photos and
 * a data.xml list into the template path. When the style changes, the handler rereads it and runs
 * DisplayWebPage again. UnRegisterEvents undoes the subscriptions and bindings, and deletes the
 * slideshow files when the style is SinglePicture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class StartPageWizardHandler : DefaultPageHandler, IPageHandler
    {
        private const String XML_NAME = "data.xml";
        private const String DEFAULT_IMAGE = "questionmark.jpg";
        /// <summary>
        /// Width limit in pixels for slideshow and front page pictures; wider images are scaled
        /// down and keep their aspect ratio.
        /// </summary>
        private const int MAX_IMAGE_SIZE = 692;
        /// <summary>
        /// Template folder for slideshow JPEGs and data.xml; file names are appended to it by plain
        /// concatenation.
        /// </summary>
        private String _slideshowDir;


        private BindableAllDogsList<Dog> _updateDogList;
        private BindableListWithElementTypeItemChanged _frontPicture;
        private BindableElement<String> _frontPageHtml;
        private WebSiteSettings.FrontPageStyle _frontPgStyle;
        /// <summary>
        /// Slideshow file names written by SetupFrontPageSlideShow, kept so UnRegisterEvents can
        /// delete them.
        /// </summary>
        private List<String> _frontPageImages;
        /// <summary>
        /// Static, so the one delegate created in SetupFrontPageImage is shared by every instance.
        /// </summary>
        private static MultiImageSetup<FrontPagePicture> _frontPageImageSetup;
        
        public StartPageWizardHandler(IWizard wiz)
        {
            // The style is captured once here, and DisplayWebPage chooses the page from this copy
            // until ValueChanged refreshes it.
            this._frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
            this._slideshowDir = TemplateDataServices.Path;
            this._frontPageImages = new List<string>();
        }

        private void FrontPageStyleSetting_ValueChanged(object sender, EventArgs e)
        {
            this._frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
            // Re-renders with the new style; DisplayWebPage removes this handler before adding it,
            // so re-entry does not subscribe it twice.
            this.DisplayWebPage();
        }

        private void GenerateDogImage(Dog d)
        {
            // Dog pictures must fit within 620x510. A picture whose temp JPEG, named by its Id,
            // already exists is skipped, so an existing file is reused as is.
            int maxWidth = 620;
            int maxHeight = 510;
            String tempImage;
            MemoryStream memStream;
            Image image, zoomedImage;
            foreach (DogPicture dp in d.DogPictures.Values)
            {
                try
                {
                    tempImage = String.Format("{0}{1}.jpg", System.IO.Path.GetTempPath(), dp.Id);
                    if (!File.Exists(tempImage))
                    {
                        // The flag is cleared only when a file is actually written; the thread's
                        // finally block sets it back to true.
                        GenerateImages.SyncComplete = false;
                        memStream = new MemoryStream(dp.EditedFileData.Value);
                        image = Image.FromStream(memStream);
                        // The picture is zoomed when either side is over its bound, e.g. 700x400
                        // (too wide) or 600x600 (too tall).
                        if (image.Width > maxWidth || image.Height > maxHeight)
                        {
                            zoomedImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(memStream.ToArray(), maxWidth, maxHeight)));
                            image.Dispose();
                            image = zoomedImage;
                        }
                        image.Save(tempImage);
                        image.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Same scheme as GenerateDogImage, but bounded to 327x280 and tracked by
        /// SyncJournalComplete. A failure on one picture is swallowed, so the caller's loop goes
        /// on.
        /// </summary>
        private void GenerateJournalImage(JournalPicture jp)
        {
            String tempImage = String.Format("{0}{1}.jpg", System.IO.Path.GetTempPath(), jp.Id);
            if (!File.Exists(tempImage))
            {
                try
                {
                    GenerateImages.SyncJournalComplete = false;
                    MemoryStream memStream = new MemoryStream(jp.EditedFileData.Value);
                    Image image = Image.FromStream(memStream);
                    if (image.Width > 327 || image.Height > 280)
                    {
                        Image zoomedImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(memStream.ToArray(), 327, 280)));
                        image.Dispose();
                        image = zoomedImage;
                    }
                    image.Save(tempImage);
                    image.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The match is a GUID-form dog page name ending in html. The last five characters are cut
        /// off and the rest is parsed as the dog Id. A dog that exists and is shown keeps its link;
        /// any other gets the placeholder name that RemoveLinks later unwraps.
        /// </summary>
        internal static String FixLinkWithAnchor(System.Text.RegularExpressions.Match m)
        {
            Dog d;
            String elementId = m.Value.Substring(0, (m.Value.Length - ".html".Length));
            Guid entityId = new Guid(elementId);
            if (DataStore.Dogs.Entities.TryGetValue(entityId, out d) && d.ShowOnWebsite.Value)
            {
                return m.Value;
            }
            return "REMOVETHISLINK.html";
        }

        /// <summary>
        /// m2 is a whole anchor element and group 1 its href value. An anchor that contains the
        /// placeholder is replaced by its link text only.
        /// </summary>
        internal static String RemoveLinks(System.Text.RegularExpressions.Match m2)
        {
            if (m2.Value.Contains("REMOVETHISLINK.html"))
            {
                int lastEditLinkStartTag = m2.Value.LastIndexOf("</a>", System.StringComparison.InvariantCultureIgnoreCase);
                String s = m2.Value.Substring(0, lastEditLinkStartTag);
                // The first ">" after the href value ends the opening tag, so the text between it
                // and the closing tag is the link text.
                int firstEditLinkEndTag = s.IndexOf(">", m2.Groups[1].Index - m2.Index + m2.Groups[1].Length, System.StringComparison.InvariantCultureIgnoreCase);
                // Example: for <a href="REMOVETHISLINK.html">Rex</a> the opening tag's ">" is at
                // 29 and "</a>" at 33, so Substring(30, 3) returns "Rex".
                return m2.Value.Substring(firstEditLinkEndTag + 1,
                                              lastEditLinkStartTag - firstEditLinkEndTag - 1);
            }
            return m2.Value;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // Removing before adding keeps one subscription per instance across repeated calls;
            // the new delegate compares equal because target and method match.
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged += new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);

            // Renders pictures only for dogs shown on the website; SyncComplete is set to true in
            // finally however the loop ends.
            Thread imageGenerator = new Thread(
                new ThreadStart(
                    () =>
                    {
                        try
                        {
                            foreach (Dog d in DataStore.Dogs.Entities.Values)
                            {
                                if ( d.ShowOnWebsite.Value )
                                {
                                    GenerateDogImage(d);
                                }
                            }
                        }
                        catch (System.Threading.ThreadInterruptedException)
                        {
                            System.Threading.Thread.ResetAbort();
                        }
                        finally
                        {
                            GenerateImages.SyncComplete = true;
                        }
                    }
                )
            );
            // Both generator threads are background threads, so they do not keep the process
            // alive, and DisplayWebPage returns without waiting for them.
            imageGenerator.IsBackground = true;
            imageGenerator.SetApartmentState(ApartmentState.STA);
            imageGenerator.Start();

            // Renders every journal picture, with no visibility filter, and sets
            // SyncJournalComplete to true when done.
            Thread thumbnailGenerator = new Thread(
                new ThreadStart(
                    () =>
                    {
                        try
                        {
                            foreach (JournalPicture jp in DataStore.JournalPictures.Entities.Values)
                            {
                                GenerateJournalImage(jp);
                            }
                        }
                        catch (System.Threading.ThreadInterruptedException)
                        {
                            System.Threading.Thread.ResetAbort();
                        }
                        finally
                        {
                            GenerateImages.SyncJournalComplete = true;
                        }
                    }
                )
            );
            thumbnailGenerator.IsBackground = true;
            thumbnailGenerator.SetApartmentState(ApartmentState.STA);
            thumbnailGenerator.Start();

            // In the slideshow branch SetupFrontPageSlideShow runs before navigation, so the
            // photos and data.xml are written before indexslideshow.htm is opened. In the
            // SinglePicture branch the picture binding is created after Update.
            if (this._frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                updateWeb.GoToUrl("index.htm");
                SimpleTemplateUserSpecificWebSiteSettings.Update();
                this._frontPicture = SetupFrontPageImage();
            }
            else if (this._frontPgStyle == WebSiteSettings.FrontPageStyle.SlideShow)
            {
                this.SetupFrontPageSlideShow();
                updateWeb.GoToUrl("indexslideshow.htm");
                SimpleTemplateUserSpecificWebSiteSettings.Update();
            }
            else
            {
                updateWeb.GoToUrl("indexCustom.htm");
                SimpleTemplateUserSpecificWebSiteSettings.Update();
            }

            // Binds the stored front page HTML to the "frontPageIntro" element. The lambda
            // rewrites the HTML before display: links to dogs that are missing or hidden are
            // reduced to plain text.
            this._frontPageHtml = new BindableElement<string>
                (ElementType.FrontPageHtml, "frontPageIntro", DataStore.WebSiteSettings.FrontPageHtml, 
                (value) =>
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html",
                                                                                         System.Text.RegularExpressions.RegexOptions.CultureInvariant |
                                                                                         System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // Each GUID-form page name is kept or swapped for the placeholder by
                    // FixLinkWithAnchor.
                    String operation = regex.Replace(value, FixLinkWithAnchor);

                    // Normalises links, e.g. "x.html/#top" becomes "x.html#top" and
                    // href="x.html/"> becomes href="x.html">. The same two replacements are
                    // applied again after the anchor pass.
                    operation = operation.Replace(".html/#", ".html#");
                    operation = operation.Replace("/\">", "\">");

                    // Matches a full anchor element with any attributes; group 1 captures the href
                    // value, and the text runs lazily to the first "</a>".
                    System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>",
                                                                                        System.Text.RegularExpressions.RegexOptions.CultureInvariant |
                                                                                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    String operation2 = regex2.Replace(operation, RemoveLinks);
                    operation2 = operation2.Replace(".html/#", ".html#");
                    operation2 = operation2.Replace("/\">", "\">");
                    return operation2;

                }, false, string.Empty, DataType.TextBox);
            // Binds the dog list. The first lambda builds a new dictionary that holds only the
            // dogs shown on the website.
            this._updateDogList = new BindableAllDogsList<Dog>(DataStore.Dogs,
                (values) =>
                {
                    BindableDictionary<Guid, Dog> modifiedValues = new BindableDictionary<Guid, Dog>();
                    foreach (Dog d in values)
                    {
                        if ( d.ShowOnWebsite.Value )
                        {
                            modifiedValues.Add(d.Id, d);
                        }
                    }
                    return modifiedValues;
                },

               (currentTemplate, dogModified) =>
               {
                   // Every dog change is accepted for this template.
                   return true;
               },
               (value, guid) =>
               {
                   string str = string.Format("{0}", value.GetDisplayName());
                   // Each entry carries the dog Id as a string, its display name and its website
                   // flag.
                   return new BasicDogInfoContainer(guid.ToString(), str, value.ShowOnWebsite.Value);
               },
               (value, subscribedDogChange, rtype) =>
               {
                   //just incase the item has been disposed for some reason
                   try {
                        // Subscribes or unsubscribes the list's handler to the dog's Changed
                        // event. Any exception, for example from a disposed dog, is ignored.
                        if (rtype == RegistrationType.Register)
                        {
                            value.Changed += subscribedDogChange;
                        }
                        else if (rtype == RegistrationType.Unregister)
                        {
                            value.Changed -= subscribedDogChange;
                        }
                   }
                   catch
                   { }
               }, ElementType.ArchivedDogList, new DogListWebsiteInfo("", "dogs", 1, HTMLFormatType.ArchivedDogList));
            return DisplayWebPageResult.Completed;
        }

        private void SetupFrontPageSlideShow()
        {
            // The placeholder image is copied into the template path under a "photos." prefix.
            TemplateDataServices.CopyBinaryFileToTemplatePath(DEFAULT_IMAGE, "photos." + DEFAULT_IMAGE);
            List<FileDataFormat> tempList = new List<FileDataFormat>();
            bool showOnWebsite;
            string caption;
            Image image;

            // A picture with original data goes into the slideshow only if some linked dog is
            // shown; its caption is the first such dog's display name.
            foreach (Picture p in DataStore.Pictures.Entities.Values)
            {
                showOnWebsite = false;
                caption = String.Empty;
                if (p.OriginalFileData.Value != null)
                {

                    foreach (DogPicture dp in p.PictureDogPictures.Values)
                    {
                        if (dp.Dog.Child.ShowOnWebsite.Value)
                        {
                            showOnWebsite = true;
                            caption = dp.Dog.Child.GetDisplayName();
                            break;
                        }
                    }

                    if (showOnWebsite)
                    {
                        String tempImgFile = String.Format("{0}{1}.jpg", _slideshowDir, p.Id.ToString());
                        // An existing slideshow file is loaded and reused without rescaling.
                        if (File.Exists(tempImgFile))
                        {
                            image = Image.FromFile(tempImgFile);
                        }
                        else
                        {
                            MemoryStream memStream = new MemoryStream(p.OriginalFileData.Value);
                            image = Image.FromStream(memStream);
                            // Example: a 1000x750 image gives scaleFactor 0.75 and calcHeight 519,
                            // so it becomes 692x519.
                            if (image.Width > MAX_IMAGE_SIZE)
                            {
                                double scaleFactor = ((double)image.Height / (double)image.Width);
                                int calcHeight = (int)(scaleFactor * (double)MAX_IMAGE_SIZE);
                                image = new Bitmap(image, MAX_IMAGE_SIZE, calcHeight);
                            }
                            image.Save(tempImgFile, ImageFormat.Jpeg);
                        }
                        FileDataFormat fdfraw = new FileDataFormat();
                        fdfraw.name = String.Format("{0}.jpg", p.Id.ToString());
                        fdfraw.width = (short)image.Width;
                        fdfraw.height = (short)image.Height;
                        fdfraw.caption = caption;
                        // Disposing releases the image; Image.FromFile keeps its file locked until
                        // then.
                        image.Dispose();

                        tempList.Add(fdfraw);
                        _frontPageImages.Add(fdfraw.name);
                    }
                }
            }
            // After this check the list holds at least one entry, so data.xml never lists zero
            // files.
            if (tempList.Count == 0)
            {
                tempList.Add(AddEmptyImage());
            }

            // The overrides make the serializer write each photo.Items entry as a "file" element
            // of FileDataFormat. StreamWriter overwrites any earlier data.xml.
            XmlAttributes attrib = new XmlAttributes();
            attrib.XmlElements.Add(new XmlElementAttribute("file", typeof(FileDataFormat)));
            XmlAttributeOverrides xover = new XmlAttributeOverrides();
            xover.Add(typeof(photo), "Items", attrib);
            photo xOut = new photo();
            xOut.Items = tempList.ToArray();
            TextWriter txtW = new StreamWriter(this._slideshowDir + XML_NAME);
            XmlSerializer xser = new XmlSerializer(typeof(photo), xover);
            xser.Serialize(txtW, xOut);
            txtW.Close();
        }

        private static FileDataFormat AddEmptyImage()
        {
            // 434x400 matches the default size that the picture setup delegate uses for the same
            // placeholder.
            return new FileDataFormat() { name = DEFAULT_IMAGE, width = 434, height = 400, caption = "No image found in database." };
        }

        /// <summary>
        /// Builds the binding for the single hero picture shown when the style is SinglePicture.
        /// </summary>
        private static BindableListWithElementTypeItemChanged SetupFrontPageImage()
        {
            const String IMAGES = "Images";
            BindableDictionary<Guid, FrontPagePicture> bindableDictionary = DataStore.FrontPagePicture.Entities;
            // Writes the picture's temp JPEG, named by its guid, and reports its final size.
            // Example: 1000x750 gives scaledHeight 519, which is passed with 692 to
            // ZoomImageToBounds.
            FormatHtmlWithGuid<FrontPagePicture> format = (value, guid) =>
            {
                String tempImage = String.Empty;
                String width = String.Empty;
                String height = String.Empty;
                if ((value.EditedFileData).Value != null)
                {
                    tempImage = String.Format("{0}{1}.jpg", System.IO.Path.GetTempPath(), guid.ToString());
                    MemoryStream onMemory = new MemoryStream(value.EditedFileData.Value);
                    Image im = Image.FromStream(onMemory);
                    if (im.Width > MAX_IMAGE_SIZE)
                    {
                        float scaledHeight = ((float)im.Height / (float)im.Width) * (float)MAX_IMAGE_SIZE;
                        Image imReturn = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(onMemory.ToArray(), MAX_IMAGE_SIZE, (int)scaledHeight)));
                        im.Dispose();
                        im = imReturn;
                    }
                    im.Save(tempImage);
                    width = im.Width.ToString();
                    height = im.Height.ToString();
                    im.Dispose();

                }
                // Format "guid?path?width?height", which the _frontPageImageSetup delegate splits on
                // '?'; the width and height are empty when there is no image data.
                return String.Format("{0}?{1}?{2}?{3}", guid, tempImage, width, height);
            };

            // Created only once, since the field is static; the delegate uses no instance state.
            if (_frontPageImageSetup == null)
            {
                _frontPageImageSetup = (ref List<String> imageList, ref List<String> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, FrontPagePicture> bindableList, String linkQuery) =>
                {
                    String imageName = null;
                    String htmlImageQuery = DEFAULT_IMAGE;
                    String width = "434";
                    String height = "400";
                    // An empty string falls back to the placeholder at 434x400. Otherwise the
                    // parts are guid, temp path, width and height, and the query becomes
                    // "guid?path".
                    if(!String.IsNullOrEmpty(imageStr))
                    {
                        String[] parts = imageStr.Split(new char[]{'?'});
                        imageName = parts[1];
                        imageList.Add(imageName);
                        htmlImageQuery = String.Format("{0}?{1}",parts[0], parts[1]);
                        width = parts[2];
                        height = parts[3];
                    }
                    // The count is made one-based. Example: imageCount 0 and "g?T/g.jpg?692?519"
                    // add "1^home_hero^g?T/g.jpg^692^519".
                    imageSetupList.Add(String.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "home_hero", htmlImageQuery, width, height));
                };
            }
            
            // The width limit is passed to the binding as a string.
            return new BindableListWithElementTypeItemChanged(IMAGES, bindableDictionary, format, _frontPageImageSetup, HTMLFormatType.Images, "Images", StartPageWizardHandler.MAX_IMAGE_SIZE.ToString(), ElementType.FrontPage, null);
        }

        /// <summary>
        /// Also unregisters the shared settings handlers through
        /// SimpleTemplateUserSpecificWebSiteSettings.Dispose, which affects every user of that
        /// static class.
        /// </summary>
        public override void UnRegisterEvents()
        {
            DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);
            SimpleTemplateUserSpecificWebSiteSettings.Dispose();
            if (_updateDogList != null)
                _updateDogList.Dispose();
            if (_frontPicture != null)
                _frontPicture.Dispose();
            if (this._frontPageHtml != null)
                this._frontPageHtml.Dispose();
            // Slideshow files are deleted only when the style is SinglePicture.
            if (this._frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
            {
                foreach (String fname in _frontPageImages)
                {
                    // File.Delete does nothing when the file is already missing.
                    File.Delete(_slideshowDir + fname);
                }
                File.Delete(_slideshowDir + XML_NAME);
            }
            // The list is cleared in every style, so a later call has no names left to delete.
            this._frontPageImages.Clear();
            if (_frontPicture != null)
                _frontPicture.Dispose();
        }

        /// <summary>
        /// The page is built from DataStore, not from an entity: Update and SetEntity do nothing,
        /// and GetEntity returns null.
        /// </summary>
        public override void Update()
        {
        }

        public override void SetEntity(IEntity e)
        {
        }

        public override String UploadFileName
        {
            // The generated start page is uploaded under this name.
            get { return "index.html"; }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Any two StartPageWizardHandler instances count as the same page, whatever their state.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is StartPageWizardHandler))
                return false;
            else
                return true;
        }

        public override bool ForceUpdate()
        {
            // This page never asks for a forced update.
            return false;
        }
    }
}
