/*
 * Builds the news page of the preview. It navigates to news.html, binds the category list and
 * menu, and for each journal binds the entry HTML, picture gallery, date and subject to elements
 * whose ids end in that journal's id. Entry HTML is filtered so that links to dog pages survive
 * only for dogs that exist and are shown on the website; other such links are reduced to their
 * text. Pictures are written as size-capped JPEG files in the temp folder. SetEntity arms a
 * one-shot flag for showing a single journal, and UnRegisterEvents disposes what DisplayWebPage
 * created.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.IO;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class NewsPageWizardHandler : DefaultPageHandler, IPageHandler
    {
        #region Field
        /// <summary>
        /// Bounding box in pixels for journal pictures. Larger images are scaled to fit, and the
        /// width is also passed to the gallery binding.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 327;
        private const int MAX_IMAGE_HEIGHT = 280;

        /// <summary>
        /// Every binding created per journal in DisplayWebPage, kept so UnRegisterEvents can
        /// dispose them.
        /// </summary>
        private ArrayList _journalList;

        /// <summary>
        /// One-shot flag set by SetEntity. DisplayWebPage clears it after showing only
        /// _selectedJournal.
        /// </summary>
        private Boolean _displaySelectedJournal;
        private Journal _selectedJournal;

        /// <summary>
        /// Bindings for the 'categoryList' and 'categoryMenu' elements, created in DisplayWebPage
        /// and disposed in UnRegisterEvents.
        /// </summary>
        private BindableListWithElementTypeAndDogList<DogCategory> _categoryList;
        private BindableListWithElementTypeAndDogList<DogCategory> _categoryMenu;

        #endregion

        #region Constructor

        public NewsPageWizardHandler(IWizard wiz)
        {
            _journalList = new ArrayList();

            _displaySelectedJournal = false;
            _selectedJournal = null;
        }

        #endregion

        #region Override Method
        /// <summary>
        /// Regex evaluator for a dog page link of the form guid.html. It strips the 5-character
        /// '.html' to parse the GUID, so a 41-character match leaves 36 characters of GUID text.
        /// The match is kept when that dog exists and ShowOnWebsite is true. Otherwise it is
        /// replaced by the REMOVETHISLINK.html marker that RemoveLinks looks for.
        /// </summary>
        internal static string FixLinkWithAnchor(Match m)
        {
            Dog d;

            string guidText = m.Value.Substring(0, m.Value.Length - ".html".Length);
            Guid dogId = new Guid(guidText);
            if (DataStore.Dogs.Entities.TryGetValue(dogId, out d) && d.ShowOnWebsite.Value)
            {
                return m.Value;
            }

            return "REMOVETHISLINK.html";
        }

        /// <summary>
        /// Regex evaluator for a whole anchor element, with group 1 holding its href value. Anchors
        /// without the marker are returned unchanged.
        /// </summary>
        internal static string RemoveLinks(Match m)
        {
            if (m.Value.Contains("REMOVETHISLINK.html"))
            {
                // The text between the ">" that ends the opening tag and the closing tag is the
                // link text.
                int indxof = m.Value.LastIndexOf("</a>", StringComparison.InvariantCultureIgnoreCase);
                string val = m.Value.Substring(0, indxof);
                // The search for '>' starts just after the href value (its group index made
                // relative to the match), so a '>' inside the href is not taken as the tag end.
                // For <a href="REMOVETHISLINK.html">Rex</a>, the href spans 8 to 28, '>' is at 29
                // and '</a>' at 33, so the 3 characters 'Rex' are returned.
                int indxof2 = val.IndexOf(">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);
                return m.Value.Substring(indxof2 + 1, indxof - indxof2 - 1);                
            }

            return m.Value;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // Loads the news page first, since the bindings below refer to element ids on it.
            updateWeb.GoToUrl("news.html");

            // Applies the template's shared site settings, which UnRegisterEvents disposes again.
            CatTemplateUserSpecificWebSiteSettings.Update();

            // The same category binding is built for both the list element and the menu element.
            _categoryList = CreateCategoryList("categoryList");
            _categoryMenu = CreateCategoryList("categoryMenu");

            List<Journal> journalList;
            if (_displaySelectedJournal)
            {
                // Clears the flag so the next display lists every journal again.
                _displaySelectedJournal = !_displaySelectedJournal;
                journalList = new List<Journal>();
                journalList.Add(_selectedJournal);
            }
            else
            {
                journalList = new List<Journal>(DataStore.Journal.Entities.Values);
                // Sorts by ascending date, oldest first. A journal without a date counts as
                // DateTime.MinValue and so comes before all dated ones.
                journalList.Sort( delegate(Journal x, Journal y) {return (x.DateTime.Value == null ? DateTime.MinValue : x.DateTime.Value.Value).CompareTo( (y.DateTime.Value == null ? DateTime.MinValue : y.DateTime.Value.Value) ); } );
            }

            foreach (Journal journal in journalList)
            {
                // Entry HTML goes into the div 'JournalEntry' + id, after the converter below
                // filters its links.
                _journalList.Add(
                                   new BindableElement<String>(
                                       ElementType.WebDivInnerHtml,
                                       "JournalEntry" + journal.Id.ToString(),
                                       journal.JournalEntry,
                                       delegate(String value){

                                            // The first pass marks dog page links whose dog is
                                            // missing or hidden. It must run before the anchor
                                            // pass, which finds only the marker.
                                            Regex r2 = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                                            String markedHtml = r2.Replace(value, new MatchEvaluator(FixLinkWithAnchor)); 
                                            // Tidies URLs by removing a '/' between '.html' and a
                                            // '#' anchor, and a '/' just before a closing quote
                                            // and '>'.
                                            markedHtml = markedHtml.Replace(".html/#", ".html#");
                                            markedHtml = markedHtml.Replace("/\">", "\">");

                                            // The second pass matches each complete <a ...>...</a>
                                            // element. It allows other attributes before and after
                                            // href, captures the href value in group 1, and its
                                            // lazy '.+?' stops at the first '</a>'.
                                            Regex r = new Regex( @"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);                                            
                                            String strippedHtml = r.Replace(markedHtml, new MatchEvaluator(RemoveLinks));

                                            // The same tidy-up is applied again to the final HTML.
                                            strippedHtml = strippedHtml.Replace(".html/#", ".html#");
                                            strippedHtml = strippedHtml.Replace("/\">", "\">");
                                            return strippedHtml;},
                                       true,
                                       "journalList",
                                       DataType.String));
                // Sets the CSS class of this journal's picture container.
                new UpdateHtmlElementFormat(ElementType.WebDivCssClass, "images" + journal.Id.ToString(), true, "journalList");
                _journalList.Add(
                    new BindableListWithElementType<JournalPicture>(
                        "images" + journal.Id.ToString(),
                        journal.JournalPictures,
                        delegate(JournalPicture value, Guid guid)
                        {
                            // Pictures without edited data keep all three values empty, which
                            // gives 'guid???'.
                            String lnk = String.Empty, width = String.Empty, height = String.Empty;
                            if (value.EditedFileData.Value != null)
                            {
                                // The temp file is named after the picture's guid, so each picture
                                // maps to one file that later displays reuse.
                                lnk = String.Format("{0}{1}.jpg", Path.GetTempPath(), guid);

                                // Spins until GenerateImages.SyncJournalComplete is true before
                                // touching the temp file.
                                while (!GenerateImages.SyncJournalComplete) { }

                                // The file is created only when it is missing. An existing file is
                                // reused as it is, and only its size is read.
                                if (!File.Exists(lnk))
                                {
                                    MemoryStream memStream = new MemoryStream(value.EditedFileData.Value);
                                    Image img = Image.FromStream(memStream);

                                    // Example: a 654x400 image exceeds the 327 width, so it is
                                    // replaced by ZoomImageToBounds' result for the 327x280 box. A
                                    // 300x200 image is saved unchanged.
                                    if (img.Width > MAX_IMAGE_WIDTH || img.Height > MAX_IMAGE_HEIGHT)
                                    {
                                        Image newimg = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(memStream.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                                        img.Dispose();
                                        img = newimg;
                                    }

                                    // The size recorded is that of the saved image, after any
                                    // scaling.
                                    img.Save(lnk);
                                    width = img.Width.ToString();
                                    height = img.Height.ToString();

                                    img.Dispose();
                                }
                                else
                                {
                                    Image img = Image.FromFile(lnk);

                                    width = img.Width.ToString();
                                    height = img.Height.ToString();

                                    img.Dispose();
                                }
                            }

                            // Encodes the item as guid?path?width?height for the setup delegate
                            // below, which splits it on '?'.
                            return string.Format("{0}?{1}?{2}?{3}",
                                    guid.ToString(),
                                    lnk,
                                    width,
                                    height);
                        },
                        delegate(ref List<String> imageList, ref List<String> imageSetupList, Int32 imageCount, String imageStr, Boolean displayNewItem, IBindableDictionary<Guid, JournalPicture> bindableList, String linkQuery)
                        {

                            String file = null, lnk = String.Empty;
                            String width = String.Empty;
                            String height = String.Empty;

                            // A null imageStr leaves imageList untouched and yields an entry with
                            // an empty link, width and height.
                            if (imageStr != null)
                            {

                                String[] fileinfo = imageStr.Split('?');
                                // Field 1 is the file path. The link joins the guid and the path
                                // with '?'.
                                file = fileinfo[1];
                                imageList.Add(file);

                                lnk = string.Format("{0}?{1}", fileinfo[0], fileinfo[1]);

                                width = fileinfo[2];
                                height = fileinfo[3];
                            }

                            // Setup entries are separated by '^' and hold a 1-based number and an
                            // empty second field. For example, imageCount 0 gives
                            // '1^^<guid>?<path>^<width>^<height>'.
                            imageSetupList.Add( string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "", lnk, width, height) );
                        },

                            HTMLFormatType.MultiImage, 
                            "images" + journal.Id.ToString(),
                            MAX_IMAGE_WIDTH.ToString(),
                            ElementType.WebImageSrc,
                            null));

                _journalList.Add(
                    new BindableElement<DateTime?>(
                                    ElementType.WebAnchorInnerText,
                                    "JournalDateTime" + journal.Id.ToString(),
                                    journal.DateTime,
                                    delegate(DateTime? value)
                                    {
                                        // Shows the date as a long date string in the current
                                        // culture. A missing date shows as empty text.
                                        if (value.HasValue)
                                        {
                                            return value.Value.ToLongDateString();
                                        }

                                        return String.Empty;
                                    }, true, "journalList", ElementType.WebDivCssClass, "JournalDateTimeCSS" ));
                  // The subject is written as plain inner text, not as HTML.
                  _journalList.Add(new BindableElement<String>(
                                    ElementType.WebDivInnerText,
                                    "JournalSubject" + journal.Id.ToString(),
                                    journal.JournalSubject, true, "journalList"));

            }

            return DisplayWebPageResult.DisplayWebPageOk;
        }

        /// <summary>
        /// Binds all dog categories to the element htmlTag. The item delegate returns an entry for
        /// a category only when at least one dog in it has ShowOnWebsite set, and null otherwise.
        /// The extra delegate returns one dummy-category entry when some dog without a category is
        /// shown on the website.
        /// </summary>
        private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
        {
            return new BindableListWithElementTypeAndDogList<DogCategory>(
                                                    DataStore.DogCategories.Entities,
                                                                    delegate(DogCategory value, Guid guid)
                                                                    {
                                                                        Boolean found = false;
                                                                        foreach (Dog d in DataStore.Dogs.Entities.Values)
                                                                        {
                                                                            if (value == d.Category.Child)
                                                                            {
                                                                                if (d.ShowOnWebsite.Value)
                                                                                {
                                                                                    found = true;
                                                                                    break;
                                                                                }
                                                                                found = false;
                                                                            }
                                                                        }

                                                                        if (found)
                                                                        {
                                                                            return new BasicDogInfoContainer(value.Id.ToString(), value.Name.Value, true);
                                                                        }

                                                                        return null;
                                                                    },
                                                                    null,
                                                                    delegate()
                                                                    {
                                                                        // Looks for any shown dog without a category; one
                                                                        // match is enough.
                                                                        Boolean found = false;
                                                                        foreach (Dog d in DataStore.Dogs.Entities.Values)
                                                                        {
                                                                            if (d.Category.Child == null)
                                                                            {
                                                                                if (d.ShowOnWebsite.Value)
                                                                                {
                                                                                    found = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }

                                                                        if (found)
                                                                        {
                                                                            return new BasicDogInfoContainer(DummyCategory.GetDummyGuid().ToString(), DummyCategory.GetDummyCategoryName(), true);
                                                                        }

                                                                        return null;
                                                                    },
                                                                    ElementType.WebListInnerHtml,
                                                                    new DogListWebsiteInfo("", htmlTag, 0, HTMLFormatType.ExclusiveList, false, LinkType.SelfDirectory));
        }
        /// <summary>
        /// Needs DisplayWebPage to have run first, since that is where the category lists disposed
        /// here are created.
        /// </summary>
        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();
            _categoryList.Dispose();
            _categoryMenu.Dispose();

            foreach (IDisposable disp in _journalList)
            {
                disp.Dispose();
            }
        }
        /// <summary>
        /// Nothing to refresh, because all bindings are set up in DisplayWebPage.
        /// </summary>
        public override void Update()
        {
        }
        /// <summary>
        /// An entity that is not a Journal gives a null selection. The flag makes the next
        /// DisplayWebPage show only this journal.
        /// </summary>
        public override void SetEntity( IEntity e )
        {
            _selectedJournal = e as Journal;
            _displaySelectedJournal = true;
        }
        public override string UploadFileName
        {
            // This is the same name the kennel information handler puts in the 'menuNews' link.
            get { return "MENU.news.html"; }
        }
        public override IEntity GetEntity()
        {
            // No entity is exposed; the selected journal is used only for display.
            return null;
        }

        /// <summary>
        /// True for any NewsPageWizardHandler except a NewsPageClickHandler, which keeps the two
        /// handler kinds apart.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                    return false;
            }

            if (!(iPageHandler is NewsPageWizardHandler) || (iPageHandler is NewsPageClickHandler))
            {
                return false;
            }

            return true;
        }
        public override Boolean ForceUpdate()
        {
            return false;
        }
        #endregion
    }
}
