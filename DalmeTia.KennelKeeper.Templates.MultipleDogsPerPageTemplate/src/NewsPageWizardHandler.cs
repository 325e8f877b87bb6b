namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DataModel;
    using BusinessLogic;
    using Binding;
    using Binding.Collections;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// News Page Wizard Handler
    /// </summary>
    public class NewsPageWizardHandler : DefaultPageHandler
    {
        /// <summary>
        /// Maximum width allowed for an image.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 327;

        /// <summary>
        /// Maximum height allowed for an image.
        /// </summary>
        private const int MAX_IMAGE_HEIGHT = 280;

        /// <summary>
        /// Bindable elements registered for the journal entries
        /// </summary>
        private ArrayList _journalList;

        /// <summary>
        /// Journal, Display only this one journal
        /// </summary>
        private Journal _selectedJournal;

        /// <summary>
        /// Flag showing if to display only ONE journal or ALL current journals
        /// </summary>
        private bool _displaySelectedJournal;

        /// <summary>
        /// Constructor for the NewsPageWizardHandler class.
        /// </summary>
        /// <param name="wiz">Wizard - not used for the handler class</param>
        public NewsPageWizardHandler(IWizard wiz)
        {
            _journalList = new ArrayList();
            _displaySelectedJournal = false;
            _selectedJournal = null;
        }

        /// <summary>
        /// This replaces Guid filenames with anchors.
        /// </summary>
        /// <param name="m">Regex match</param>
        /// <returns>Replacement for dogs with anchors.</returns>
        internal static string FixLinkWithAnchor(System.Text.RegularExpressions.Match m)
        {
            bool dogDoesNotExist = false;

            // The match always ends in ".html", so cutting those five characters leaves the GUID
            // text.
            string strippedGuid = m.Value.Substring(0, m.Value.Length - ".html".Length);

            Guid dogGuid = new Guid(strippedGuid);

            string resultUrl;

            Dog dogClicked;

            // A GUID that is not a known dog, or a dog hidden from the site, is marked for
            // removal.
            if (DataStore.Dogs.Entities.TryGetValue(dogGuid, out dogClicked))
            {
                if (dogClicked.ShowOnWebsite.Value)
                {
                    // Several dogs share one category page named after the first visible dog of
                    // the category; the link goes to that page with an anchor on the clicked dog.
                    foreach (var dog in DataStore.Dogs.Entities.Values)
                    {
                        if (dogClicked.Category.Child == dog.Category.Child)
                        {
                            if (dog.ShowOnWebsite.Value)
                            {
                                resultUrl = string.Format("{0}.html#{1}", dog.Id.ToString(), dogGuid.ToString());
                                return resultUrl;
                            }
                        }
                    }
                }
                else
                {
                    dogDoesNotExist = true;
                }
            }
            else
            {
                dogDoesNotExist = true;
            }

            if (dogDoesNotExist)
            {
                // This marker is picked up by RemoveLinks, which strips the whole link around it.
                return "REMOVETHISLINK.html";
            }

            // Reached when the dog is shown but no visible dog matches in the loop; the link is
            // left as written.
            return m.Value;
        }

        /// <summary>
        /// This removes the link if the link contains a "REMOVETHISLINK.html" comment.
        /// The reason why we do this is because the entire link needs removed including
        /// text contained within the link. If the link does not contain the the phrase
        /// "REMOVETHISLINK.html" the original link is kept.
        /// </summary>
        /// <param name="m">Regex match</param>
        /// <returns>Either the original link, or without the link based on if "REMOVETHISLINK"
        /// is contained within the string.</returns>
        internal static string RemoveLinks(System.Text.RegularExpressions.Match m)
        {
            // The link's text is kept and only the tag is dropped, so the words still read
            // naturally in the entry.
            if (m.Value.Contains("REMOVETHISLINK.html"))
            {
                int lastEndATag = m.Value.LastIndexOf("</a>", StringComparison.InvariantCultureIgnoreCase);

                string possibleText = m.Value.Substring(0, lastEndATag);

                int endATag = possibleText.IndexOf(">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);

                // The text between the ">" that ends the opening tag and "</a>" is kept, for
                // example "<a href=x>Rex</a>" gives "Rex".
                return m.Value.Substring(endATag + 1, lastEndATag - endATag - 1);
            }

            return m.Value;
        }

        /// <summary>
        /// Used to display the HTML file of the website
        /// </summary>
        /// <returns>DisplayWebPageResult, was display sucessful</returns>
        public override DisplayWebPageResult DisplayWebPage()
        {
            // User specific settings are updated after the page loads and before the journal
            // bindings are made.
            updateWeb.GoToUrl("news.htm");

            // User Specific Updates
            CatTemplateUserSpecificWebSiteSettings.Update();

            List<Journal> journalList;
            if (_displaySelectedJournal)
            {
                // A single selected journal is shown only once; the next display shows all
                // journals again.
                _displaySelectedJournal = !_displaySelectedJournal;

                journalList = new List<Journal>();
                journalList.Add(_selectedJournal);
            }
            else
            {
                journalList = new List<Journal>(DataStore.Journal.Entities.Values);

                // Entries with no date sort as DateTime.MinValue, so they come first, then the
                // rest from oldest to newest.
                journalList.Sort(
                    delegate(Journal x, Journal y)
                    {
                        return (x.DateTime.Value.HasValue ? x.DateTime.Value.Value :
                            DateTime.MinValue).CompareTo(y.DateTime.Value.HasValue ?
                            y.DateTime.Value.Value : DateTime.MinValue);
                    });
            }

            foreach (Journal j in journalList)
            {
                _journalList.Add(new BindableElement<string>(
                    ElementType.JournalPageEntry
                    , "JournalEntry" + j.Id.ToString(),
                    j.JournalEntry,
                    delegate(string value)
                    {
                        // Replace all links with Guid filenames containing "Guid.html"
                        // with anchors.
                        Regex isGuidFilename = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html",
                            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                        string replacementString = isGuidFilename.Replace(value,
                            new MatchEvaluator(FixLinkWithAnchor));

                        // These clean-ups drop the slash that may follow a ".html" link target,
                        // before and after links are removed.
                        replacementString = replacementString.Replace(".html/#", ".html#");
                        replacementString = replacementString.Replace("/\">", "\">");

                        // Erase links in the Jounral entry
                        Regex findLinks = new Regex("<a\\s+(?:(?:\\w+\\s*=\\s*)(?:\\w+|\""
                            + "[^\"]*\"|'[^']*'))*?\\s*href\\s*=\\s*(\\w+|\"[^\"]*\"|'"
                            + "[^']*')(?:(?:\\s+\\w+\\s*=\\s*)(?:\\w+|\""
                            + "[^\"]*\"|'[^']*'))*?>.+?</a>",
                            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                        // Links are removed only after FixLinkWithAnchor has put in the removal
                        // marker.
                        string replacementString2 = findLinks.Replace(replacementString,
                            new MatchEvaluator(RemoveLinks));

                        replacementString2 = replacementString2.Replace(".html/#", ".html#");
                        replacementString2 = replacementString2.Replace("/\">", "\">");

                        return replacementString2;
                    }, true, "journalList", DataType.Html));

                new UpdateHtmlElementFormat(ElementType.JournalImagesStartAndEnd, "images"
                    + j.Id.ToString(), true,
                    "journalList");

                _journalList.Add(new BindableListWithElementType<JournalPicture>(
                    "images" + j.Id.ToString(),
                    j.JournalPictures,
                    delegate(JournalPicture value, Guid guid)
                    {
                        string imageURL = string.Empty;
                        string imageWidth = string.Empty;
                        string imageHeight = string.Empty;
                        if (value.EditedFileData.Value != null)
                        {
                            // Each edited picture is cached in the temp folder under its GUID; a
                            // file that already exists is reused, not rebuilt.
                            imageURL = Path.GetTempPath() + guid.ToString() + ".jpg";

                            // This busy-waits until the picture generation threads report they are
                            // done, so a file half written by them is not read.
                            while (!GenerateImages.SyncJournalComplete) { } // This syncs it so that all threads are done that were doing edited pictures

                            if (!File.Exists(imageURL))
                            {
                                MemoryStream editimagestream = new MemoryStream(value.EditedFileData.Value);
                                Image editimage = Image.FromStream(editimagestream);

                                // Too large pictures are scaled to fit 327 by 280; the width and
                                // height written out are those of the saved picture.
                                if ((editimage.Width > MAX_IMAGE_WIDTH) || (editimage.Height > MAX_IMAGE_HEIGHT))
                                {
                                    Image tempeditimage = Image.FromStream(new MemoryStream(
                                        ImageUtility.ZoomImageToBounds(editimagestream.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));

                                    editimage.Dispose();
                                    editimage = tempeditimage;
                                }

                                editimage.Save(imageURL);

                                imageWidth = editimage.Width.ToString();
                                imageHeight = editimage.Height.ToString();
                                editimage.Dispose();
                            }
                            else
                            {
                                Image editimage = Image.FromFile(imageURL);
                                imageWidth = editimage.Width.ToString();
                                imageHeight = editimage.Height.ToString();
                                editimage.Dispose();
                            }
                        }

                        // The fields are joined with "?" and split again in the delegate below, in
                        // the order GUID, path, width, height.
                        return string.Format("{0}?{1}?{2}?{3}", guid.ToString(),
                             imageURL, imageWidth, imageHeight);

                    }, delegate(ref List<string> imageList, ref List<string> imageSetupList, int imageCount,
                        string imageStr, bool displayNewItem, IBindableDictionary<Guid, JournalPicture> bindableList, 
                        string linkQuery)
                    {
                        string editedfileImageURL = null;
                        string imageUrl = string.Empty;
                        string editedFileImageWidth = string.Empty;
                        string editedFileImageHeight = string.Empty;

                        if (imageStr != null)
                        {
                            string[] imageStrSplit = imageStr.Split('?');

                            editedfileImageURL = imageStrSplit[1];
                            imageList.Add(editedfileImageURL);
                            imageUrl = string.Format("{0}?{1}", imageStrSplit[0], imageStrSplit[1]);
                            editedFileImageWidth = imageStrSplit[2];
                            editedFileImageHeight = imageStrSplit[3];
                        }

                        // This is to make it simple not to worry about adding only specifics to
                        // the imageSetup.
                        imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}",
                            imageCount + 1, string.Empty, imageUrl, editedFileImageWidth, editedFileImageHeight));
                    }, HTMLFormatType.DogPageJournalTwo, "images" + j.Id.ToString(), MAX_IMAGE_WIDTH.ToString(),
                    ElementType.JournalTableStart, null));

                _journalList.Add(new BindableElement<DateTime?>(ElementType.FrontPageTitle, "JournalDateTime" + j.Id.ToString(),
                    j.DateTime,
                    delegate(DateTime? value)
                    {
                        if (value.HasValue)
                        {
                            // A journal with no date shows an empty date instead of failing.
                            return value.Value.ToLongDateString();
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }, true, "journalList", ElementType.JournalImagesStartAndEnd, "JournalDateTimeCSS"));

                _journalList.Add(new BindableElement<string>(ElementType.JournalSubject, "JournalSubject" + j.Id.ToString(),
                    j.JournalSubject, true, "journalList"));

            }

            return DisplayWebPageResult.Sucessful;
        }

        /// <summary>
        /// This is used to unregister the events occuring in this wizard.
        /// </summary>
        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();

            // The list is not cleared, so the same bindings can be disposed again on a second
            // call.
            foreach (IDisposable bindElement in _journalList)
            {
                bindElement.Dispose();
            }
        }

        /// <summary>
        /// Unused function
        /// </summary>
        public override void Update()
        {
        }

        /// <summary>
        /// This is to set the journal we are using for this wizard
        /// </summary>
        /// <param name="e">IEntity, the journal we will be displaying</param>
        public override void SetEntity(IEntity e)
        {
            // If the entity is not a Journal the display shows a list holding one null entry.
            _selectedJournal = e as Journal;
            _displaySelectedJournal = true;
        }

        /// <summary>
        /// This is the file we will be updating.
        /// </summary>
        public override string UploadFileName
        {
            get { return "MENU.news.html"; }
        }

        /// <summary>
        /// Returns the entity we are using for this wizard
        /// </summary>
        /// <returns>IEntity, always null</returns>
        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Does the the handler equal another one
        /// </summary>
        /// <param name="iPageHandler">IPageHandle for other wizard</param>
        /// <returns>true: handlers equal false: handler do not equal</returns>
        public override bool Equals(IPageHandler iPageHandler)
        {
            // A click handler is a subclass of this type, so it is excluded here to keep the two
            // from comparing equal.
            if ((iPageHandler == null) || (!(iPageHandler is NewsPageWizardHandler))
                || (iPageHandler is NewsPageClickHandler))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is to set the force update flag
        /// </summary> 
        /// <returns>false, no forced update</returns>
        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
