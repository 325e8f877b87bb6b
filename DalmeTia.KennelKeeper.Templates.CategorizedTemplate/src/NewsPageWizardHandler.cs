/*
 * Renders the news page by binding each journal entry's text, pictures, date and subject into
 * elements whose ids carry the entry's Id. Journal text passes through two regex passes that
 * unwrap links to dogs that are unknown or hidden from the site. Pictures are cached as resized
 * temporary JPEGs and described to the image list through a '?'-separated string that
 * AddImageToList splits. SetEntity switches the next display to a single journal, and each binding
 * is kept in _journalList so UnRegisterEvents can dispose it.
 */
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class NewsPageWizardHandler : DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Pictures larger than this box in either direction are zoomed to fit it, and the width is
        /// also passed to the image list setup.
        /// </summary>
        const int MAX_IMAGE_WIDTH = 327;
        const int MAX_IMAGE_HEIGHT = 280;

        /// <summary>
        /// Holds each binding made by DisplayWebPage so that UnRegisterEvents can dispose it.
        /// </summary>
        ArrayList _journalList;
        /// <summary>
        /// One-shot flag that SetEntity sets and the next DisplayWebPage clears.
        /// </summary>
        private Boolean _displaySelectedJournal;
        private Journal _selectedJournal;

        public NewsPageWizardHandler(IWizard wiz)
        {            
            _journalList = new ArrayList();
            _displaySelectedJournal = false;
            _selectedJournal = null;
        }

        /// <summary>
        /// Runs on each GUID-plus-".html" match in a journal entry. It cuts the last five
        /// characters to get the GUID and keeps the link only when that dog is in DataStore.Dogs
        /// and is shown on the website; otherwise it returns the marker name that RemoveLinks looks
        /// for.
        /// </summary>
        internal static string FixLinkWithAnchor(Match m)

        {
            String extractedString = m.Value.Substring(0, m.Value.Length - ".html".Length);
            // Example: a match made of a 36-character GUID plus ".html" is 41 characters long, and
            // Substring(0, 36) leaves just the GUID text.
            Guid guid = new Guid(extractedString);

            Dog d;
            if (DataStore.Dogs.Entities.TryGetValue(guid, out d) && d.ShowOnWebsite.Value)
            {
                return m.Value;
            }

            return "REMOVETHISLINK.html";
        }

        /// <summary>
        /// Runs on each whole anchor element: an anchor that contains the marker is replaced by its
        /// link text, and any other anchor is returned unchanged.
        /// </summary>
        internal static string RemoveLinks(Match m)
        {
            if (m.Value.Contains("REMOVETHISLINK.html"))
            {
                // LastIndexOf finds the final closing tag, so end marks where the link text stops.
                int end = m.Value.LastIndexOf("</a>", StringComparison.InvariantCultureIgnoreCase);

                String extract = m.Value.Substring(0,end);

                // The first '>' after the href value ends the opening tag, so the text between
                // it and the closing tag is the link text.
                int start = extract.IndexOf(">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);

                // Example: for <a href="REMOVETHISLINK.html">Rex</a> the href group ends at 29,
                // '>' is at 29 and "</a>" starts at 33, so Substring(30, 3) returns "Rex".
                return m.Value.Substring(start + 1, end - start - 1);
            }

            return m.Value;
        }
        

        public override DisplayWebPageResult DisplayWebPage()
        {
            // Navigation and the shared settings refresh happen before any entry elements are
            // bound.
            updateWeb.GoToUrl("news.html"); 
            CatTemplateUserSpecificWebSiteSettings.Update();

            List<Journal> journalEntryList;
            if (_displaySelectedJournal)
            {
                // Clearing the flag makes the following display fall back to the full sorted list.
                _displaySelectedJournal = !_displaySelectedJournal;
                journalEntryList = new List<Journal>();
                journalEntryList.Add(_selectedJournal);
            }
            else
            {
                // Sort the list based on the date time given.
                journalEntryList = new List<Journal>(DataStore.Journal.Entities.Values);
                // Sorts by date in ascending order; entries without a date count as
                // DateTime.MinValue, so they come first.
                journalEntryList.Sort(delegate(Journal x, Journal y)
                {
                    DateTime xDate, yDate;

                    xDate = x.DateTime.Value.HasValue ? x.DateTime.Value.Value : DateTime.MinValue;
                    yDate = y.DateTime.Value.HasValue ? y.DateTime.Value.Value : DateTime.MinValue;

                    return xDate.CompareTo(yDate);
                });
            }


            // Element ids are suffixed with entry.Id, so each entry's text, images, date and
            // subject bind to their own elements on the page.
            foreach (Journal entry in journalEntryList)
            {
                _journalList.Add(new BindableElement<string>(ElementType.HTMLSPAN, "JournalEntry" + entry.Id.ToString(),
                                                            entry.JournalEntry, new FormatHtml<string>(
                                                                delegate(string value)
                                                                        {
                                                                            // Replace links to dogs not shown on the website
                                                                            Regex r = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                                                                            // This pass must run before r2 so that anchors to
                                                                            // hidden or unknown dogs already carry the marker
                                                                            // when RemoveLinks sees them.
                                                                            string result = r.Replace(value, new MatchEvaluator(FixLinkWithAnchor));

                                                                            // Drops a slash between ".html" and an anchor or a
                                                                            // closing quote, e.g. "x.html/#top" becomes
                                                                            // "x.html#top".
                                                                            result = result.Replace(".html/#", ".html#");
                                                                            result = result.Replace("/\">", "\">");

                                                                            // Remove non-existent links leaving the name
                                                                            Regex r2 = new Regex(@"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                                                                            // Second pass: anchors whose href holds the marker
                                                                            // are reduced to their text, so the dog's name stays
                                                                            // but the link goes.
                                                                            string result2 = r2.Replace(result, new MatchEvaluator(RemoveLinks));

                                                                            result2 = result2.Replace(".html/#", ".html#");
                                                                            result2 = result2.Replace("/\">", "\">");

                                                                            return result2;
                                                                        }),
                                                                        true, "contactMainArea", DataType.HTDocument));

                // Format the image if one exists, otherwise remove it from the display.                          
                new UpdateHtmlElementFormat(ElementType.DIV, "images" + entry.Id.ToString(), true, "contactMainArea");

                // The entry's pictures go into the "images"+Id element; the delegate below formats
                // each picture and AddImageToList lays it out.
                _journalList.Add(new BindableListWithElementType<JournalPicture>("images" + entry.Id.ToString(), entry.JournalPictures, new FormatHtmlWithGuid<JournalPicture>(
                                        delegate(JournalPicture value, Guid guid)
                                        {
                                            // The temp file name comes from the picture's GUID, so
                                            // a file saved earlier is reused instead of the image
                                            // being decoded again.
                                            String imageFileName = String.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
                                            String width = string.Empty;
                                            String height = string.Empty;

                                            // create a temporary picture on disk and display it.
                                            if (value.EditedFileData.Value != null)
                                            {
                                                // create a temporary picture for diaplay.
                                                imageFileName = String.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
                                                while (!GenerateImages.SyncJournalComplete) ;

                                                // This follows a wait until
                                                // GenerateImages.SyncJournalComplete is true. A
                                                // missing file is created from the edited bytes,
                                                // zoomed to fit 327 by 280 if needed, with its final
                                                // size recorded; otherwise the size is read back
                                                // from the saved file.
                                                if (!File.Exists(imageFileName))
                                                {
                                                    MemoryStream stream = new MemoryStream(value.EditedFileData.Value);
                                                    Image im = Image.FromStream(stream);

                                                    // Example: a 654 by 400 image is wider than 327, so
                                                    // ImageUtility.ZoomImageToBounds is asked to fit it
                                                    // within 327 by 280.
                                                    if (im.Width > NewsPageWizardHandler.MAX_IMAGE_WIDTH || im.Height > NewsPageWizardHandler.MAX_IMAGE_HEIGHT)
                                                    {
                                                        Image temp = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(stream.ToArray(), NewsPageWizardHandler.MAX_IMAGE_WIDTH, NewsPageWizardHandler.MAX_IMAGE_HEIGHT)));
                                                        im.Dispose();
                                                        im = temp;
                                                    }
                                                    im.Save(imageFileName);
                                                    width = im.Width.ToString();
                                                    height = im.Height.ToString();
                                                    im.Dispose();
                                                }
                                                else
                                                {
                                                    Image im = Image.FromFile(imageFileName);
                                                    width = im.Width.ToString();
                                                    height = im.Height.ToString();
                                                    im.Dispose();
                                                }
                                            }

                                            // The result is "guid?path?width?height"; without
                                            // edited data the width and height parts are empty.
                                            // AddImageToList splits it on '?'.
                                            return String.Format("{0}?{1}?{2}?{3}", guid.ToString(), imageFileName, width, height);
                                        }
                                    ),
                                    new MultiImageSetup<JournalPicture>(AddImageToList),
                                    HTMLFormatType.IMAGELIST, "images" + entry.Id.ToString(),
                                    NewsPageWizardHandler.MAX_IMAGE_WIDTH.ToString(), ElementType.IMG, null));

                // The date element shows the long date form, or nothing when the entry has no
                // date.
                _journalList.Add(new BindableElement<Nullable<DateTime>>(ElementType.SPAN, "JournalDateTime" + entry.Id.ToString(), entry.DateTime, new FormatHtml<Nullable<DateTime>>(
                    delegate(Nullable<DateTime> value)
                    {
                        if (value.HasValue)
                        {
                            return value.Value.ToLongDateString();
                        }

                        return String.Empty;
                    }),
                    true, "contactMainArea", ElementType.DIV, "JournalDateTimeCSS"));

                _journalList.Add(new BindableElement<string>(ElementType.TEXT, "JournalSubject" + entry.Id.ToString(), entry.JournalSubject,
                                                                                true, "contactMainArea"));
            }

            return DisplayWebPageResult.UpdateWindow;
        }

        public override void UnRegisterEvents()
        {
            // Disposes the shared settings and every binding collected in DisplayWebPage.
            CatTemplateUserSpecificWebSiteSettings.Dispose();
            foreach (IDisposable item in _journalList)
            {
                item.Dispose();
            }
        }

        public override void Update()
        {
            // Do not do anything here as no display information is maintained.
        }

        public override void SetEntity(IEntity e)
        {
            // An entity that is not a Journal gives a null _selectedJournal while the flag is
            // still set.
            _selectedJournal = e as Journal;
            _displaySelectedJournal = true;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotImplementedException();
        }

        public override string UploadFileName
        {
            get { return "MENU.news.html"; }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // NewsPageClickHandler is excluded so that a click handler and a wizard handler are
            // not equal; that subclass overrides this to match only its own type.
            if (iPageHandler == null || !(iPageHandler is NewsPageWizardHandler) || iPageHandler is NewsPageClickHandler )
            {
                return false;
            }

            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }

        /// <summary>
        /// Image list setup callback, called for each picture with its formatted string. It records
        /// the temp path in imageList and adds "n^^src^width^height", where n is imageCount + 1 and
        /// src is "guid?path"; e.g. imageCount 0 with "g?p?300?200" gives "1^^g?p^300^200". A null
        /// imageStr still adds a numbered line with an empty source and size.
        /// </summary>
        static void AddImageToList(ref List<String> imageList, ref List<String> imageSetupList,
                                int  imageCount, String imageStr, Boolean displayNewItem, 
                                IBindableDictionary<Guid, JournalPicture> bindableList, String linkQuery)
        {
            String imageFileName = null;
            String imgSrc = String.Empty;
            String width = String.Empty;
            String height = String.Empty;

            if (imageStr != null)
            {
                String[] imageInfo = imageStr.Split('?');
                imageFileName = imageInfo[1];
                imageList.Add(imageFileName);
                imgSrc = String.Format("{0}?{1}", imageInfo[0], imageInfo[1]);
                width = imageInfo[2];
                height = imageInfo[3];
            }

            imageSetupList.Add(String.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, string.Empty, imgSrc,width,height));
        }
    }

    /// <summary>
    /// Renders the same as the news page and only changes Equals, so click-driven and wizard-driven
    /// news pages are told apart.
    /// </summary>
    public class NewsPageClickHandler : NewsPageWizardHandler
    {
        public NewsPageClickHandler(IWizard wiz)
            : base(wiz)
        {
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is NewsPageClickHandler))
            {
                return false;
            }

            return true;
        }
    }

    public class CatTemplateNewsPageWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateNewsPageWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Always returns a new news page handler, whatever the leaf wizard.
            return wizardFactory.CreateNewsPageWizardHandler();
        }
    }
}
