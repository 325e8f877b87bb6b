using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;
using System.Diagnostics;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class NewsPageWizardHandler : DefaultPageHandler, IPageHandler
    {
        #region Constants

        private const int MAX_IMAGE_WIDTH = 327;
        private const int MAX_IMAGE_HEIGHT = 280;

        #endregion

        #region Instance Variables

        private ArrayList _journalList;
        private bool _displaySelectedJournal;
        private Journal _selectedJournal;
        private BindableAllDogsList<Dog> _updateDogList;

        #endregion
    
        #region Constructor
        /// The constructor takes in the instance of the Wizard class.  We don't use it in this
        /// case.

        public NewsPageWizardHandler(IWizard wiz)
        {
            _journalList = new ArrayList();
            // Used to determine how to display the news page
            // If true, only display the selected news journal
            // else display all news journals
            _displaySelectedJournal = false;
            _selectedJournal = null;
        }
        #endregion
        internal static string FixLinkWithAnchor(System.Text.RegularExpressions.Match m)
        {
            string strippedGuid = m.Value.Substring(0, m.Value.Length - 5); // -5 => .html
            Guid dogGuid = new Guid(strippedGuid);
            Dog value;
            if (DataStore.Dogs.Entities.TryGetValue(dogGuid, out value))
            {
                // Found to be a Dog
                if (value.ShowOnWebsite.Value)
                {
                    return (m.Value);
                }
            }
            return ("REMOVETHISLINK.html");
        }

        internal static string RemoveLinks(System.Text.RegularExpressions.Match m)
        {
            if(m.Value.Contains("REMOVETHISLINK.html"))
            {
                int indexEndLink = m.Value.LastIndexOf("</a>", StringComparison.InvariantCultureIgnoreCase);
                string subLink = m.Value.Substring(0, indexEndLink);
                int indexStartLink = subLink.IndexOf(">", m.Groups[1].Index - m.Index + m.Groups[1].Length, StringComparison.InvariantCultureIgnoreCase);

                return (m.Value.Substring(indexStartLink+1, indexEndLink - indexStartLink - 1));
            }
            return (m.Value);
        }

        #region Public Methods
        // Called by framework when switching to page
        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("news.htm");

            SimpleTemplateUserSpecificWebSiteSettings.Update();

            List<Journal> jList;
            if (_displaySelectedJournal)
            {
                _displaySelectedJournal = !_displaySelectedJournal;
                jList = new List<Journal> { _selectedJournal };
            }
            else
            {
                jList = new List<Journal>(DataStore.Journal.Entities.Values);
                jList.Sort((x, y) => ( (x.DateTime.Value != null) ? x.DateTime.Value.Value : DateTime.MinValue).CompareTo( (y.DateTime.Value != null) ? y.DateTime.Value.Value : DateTime.MinValue ) );
            }

            // Create new admin edit html elements
            foreach (Journal j in jList)
            {
                #region Create descriptionElement
                _journalList.Add(new BindableElement<string>(ElementType.NewsPageContent, "JournalEntry" + j.Id.ToString(),
                    j.JournalEntry,
                    // Update fn on preview displayed to web
                    value =>
                    {
                        // Need to parse HTML and remove .html if guids are for dogs not selected for display
                        System.Text.RegularExpressions.Regex reLink = new System.Text.RegularExpressions.Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase
                            | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                        string result = reLink.Replace(value, FixLinkWithAnchor);

                        // catch all other web sites
                        result = result.Replace(".html/#", ".html#");
                        result = result.Replace("/\">", "\">");

                        System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>",
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase
                            | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
                        string result2 = re.Replace(result, RemoveLinks);

                        // catch all other web sites
                        result2 = result2.Replace(".html/#", ".html#");
                        result2 = result2.Replace("/\">", "\">");

                        return (result2);
                    }, true, "secondary_page_container", DataType.Html));
                #endregion

                #region Register Update fn to format section portion of newspage
                new UpdateHtmlElementFormat(ElementType.newsSections, "images" + j.Id.ToString(), true, "secondary_page_container");
                #endregion

                #region Now Create Image Bindable elements
                _journalList.Add(new BindableListWithElementType<JournalPicture>("images" + j.Id.ToString(),
                    j.JournalPictures,
                    new FormatHtmlWithGuid<JournalPicture>(
                        (value, guid) =>
                        {
                            string tempPicFileName = String.Empty;
                            string newWidth = String.Empty;
                            string newHeight = String.Empty;
                            if (value.EditedFileData.Value != null)
                            {
                                tempPicFileName = String.Format("{0}{1}.jpg", System.IO.Path.GetTempPath(), guid.ToString());

                                #region Make sure page has been saved to web first for all JournalPictures associated with this Journal
                                for (; ; )
                                {
                                    if (GenerateImages.SyncJournalComplete)
                                        break;
                                }
                                #endregion
                                if (!System.IO.File.Exists(tempPicFileName))
                                {
                                    // Store files to a known temp directory
                                    System.IO.MemoryStream m = new System.IO.MemoryStream(value.EditedFileData.Value);
                                    System.Drawing.Image imgIn = System.Drawing.Image.FromStream(m);
                                    if (imgIn.Width > MAX_IMAGE_WIDTH || imgIn.Height > MAX_IMAGE_HEIGHT)
                                    {
#if DEBUG
                                        Debug.WriteLine(String.Format("StoreFilesToTempDir Big Original.  Width = {0}; Height = {1}",
                                            imgIn.Width, imgIn.Height));
#endif
                                        // image is too big, zoom to appropriate size
                                        System.Drawing.Image p = System.Drawing.Image.FromStream(
                                            new System.IO.MemoryStream(ImageUtility.ZoomImageToBounds(m.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                                        imgIn.Dispose();
                                        imgIn = p;
#if DEBUG
                                        Debug.WriteLine(String.Format("StoreFilesToTempDir New.  Width = {0}; Height = {1}",
                                            imgIn.Width, imgIn.Height));
#endif
                                    }
                                    imgIn.Save(tempPicFileName);
                                    newWidth = imgIn.Width.ToString();
                                    newHeight = imgIn.Height.ToString();
                                    imgIn.Dispose();
                                }
                                else
                                {
                                    System.Drawing.Image imgIn = System.Drawing.Image.FromFile(tempPicFileName);
                                    newWidth = imgIn.Width.ToString();
                                    newHeight = imgIn.Height.ToString();
                                    imgIn.Dispose();
                                }
                            }
                            return (String.Format("{0}?{1}?{2}?{3}",
                                guid.ToString(), tempPicFileName, newWidth, newHeight));
                        }), new MultiImageSetup<JournalPicture>((ref List<string> imageList, ref List<string> imageSetupList,
                                                                                     int imageCount,
                                                                                     string imageStr, bool displayNewItem,
                                                                                     IBindableDictionary<Guid, JournalPicture> bindableList,
                                                                                     string linkQuery) =>
                {
                    string imageFileName = null;
                    string editFileName = string.Empty;
                    string width = string.Empty;
                    string height = string.Empty;
                    if (imageStr != null)
                    {
                        string[] split = imageStr.Split('?');
                        imageFileName = split[1];
                        imageList.Add(imageFileName);
                        editFileName = String.Format("{0}?{1}", split[0], split[1]);
                        width = split[2];
                        height = split[3];
                    }
                    imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}",
                        imageCount + 1, "",
                        editFileName,
                        width,
                        height));

                }), HTMLFormatType.TagDivSimple,
                "images" + j.Id.ToString(), MAX_IMAGE_WIDTH.ToString(),
                ElementType.PedigreePageImage, null));
                #endregion

                #region Register Date
                // Now create date bindable element
                _journalList.Add(new BindableElement<DateTime?>(ElementType.newsDate, "JournalDateTime" + j.Id.ToString(),
                    j.DateTime,
                    // Update fn on preview displayed to web
                    value =>
                    {
                        return (value.HasValue ? value.Value.ToLongDateString() : string.Empty);
                    }, true, "secondary_page_container", ElementType.newsSections, "JournalDateTimeCSS"));
                #endregion

                #region Register Journal Subject to web page
                _journalList.Add(new BindableElement<string>(ElementType.divider, "JournalSubject" + j.Id.ToString(),
                    j.JournalSubject,
                    true, "secondary_page_container"));
                #endregion
            }
            // Create Dog List
            _updateDogList = new BindableAllDogsList<Dog>(DataStore.Dogs,
                // Called to determine if need to update
                values =>
                {
                    // Contains dogs to display
                    var dogsToDisplay = new BindableDictionary<System.Guid, Dog>();
                    foreach (Dog dog in values)
                    {
                        if (dog.ShowOnWebsite.Value)
                        {
                            dogsToDisplay.Add(dog.Id, dog);
                        }
                    }
                    return dogsToDisplay;
                },
                // Dog upload required fn
                (current, dogModified) =>
                {
                    return (true);
                },
                // Display dog info fn
                (value, guid) =>
                {
                    string showThisDog = string.Format("{0}",
                                        value.GetDisplayName());
                    return new BasicDogInfoContainer(guid.ToString(), showThisDog,
                    value.ShowOnWebsite.Value);
                },
                // Register add a dog 
                (value, subscribedDogChange, rtype) =>
                {
                    try
                    {
                        if (rtype == RegistrationType.rtRegisterAdd)
                            value.Changed += subscribedDogChange;
                        else if (rtype == RegistrationType.rtRegisterSubtract)
                            value.Changed -= subscribedDogChange;
                        // catvalue should only be add or subtract, just return if not one of the above two
                    }
                    catch
                    {
                    }
                },
                 ElementType.UpdatedList,
                // Dog list website info
                new DogListWebsiteInfo("", "dogs", 1, HTMLFormatType.TagList)
            );

            return (DisplayWebPageResult.DoneNoProblems);
        }

        // Called when we change the web page being displayed
        public override void UnRegisterEvents()
        {
            // User specific webSite Settings
            SimpleTemplateUserSpecificWebSiteSettings.Dispose();

            // Delete all Journals created
            if (_updateDogList != null) _updateDogList.Dispose();

            // Delete all elements created for web pages config file
            foreach (IDisposable p in _journalList)
            {
                p.Dispose();
            }
        }

        public override void Update()
        {
        }

        public override void SetEntity(IEntity e)
        {
            this._selectedJournal = e as Journal;
            this._displaySelectedJournal = true;
        }

        /// <summary>
        /// Names of the pages to upload to ftp site.
        /// </summary>
        public override string UploadFileName { get { return "MENU.news.html"; } }

        /// <summary>
        /// Used by Framework when needed to display Journals associated with this page.
        /// </summary>
        public override IEntity GetEntity() { return null; }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is NewsPageWizardHandler)
                || iPageHandler is NewsPageClickHandler)
                return false;
            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }
        #endregion
    }

    /// <summary>
    /// This class is only a place holder for the __doPostBack function call on the javascript
    /// side to fix click bug in IE.  It just does what NewsPageWizardHandler does.
    /// </summary>
    public class NewsPageClickHandler : NewsPageWizardHandler
    {
        /// The constructor takes in the instance of the Wizard class.  We don't use it in this
        /// case.

        public NewsPageClickHandler(IWizard wiz)
            : base(wiz)
        {
        }
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is NewsPageClickHandler))
                return false;
            return true;
        }

    }

    public class SimpleTemplateNewsPageWizard : IWizardHandler
    {
        #region Instance Variables
        IWizardFactory wizardFactory;
        #endregion
        #region Constructor
        public SimpleTemplateNewsPageWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #endregion
        #region IWizardHandler Members

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateNewsPageWizardHandler();
        }
        #endregion
    }
}
