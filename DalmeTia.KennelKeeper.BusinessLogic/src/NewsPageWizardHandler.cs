/*
 * Builds the news page by binding each journal's HTML text, pictures, date and subject to elements
 * inside "JournalList" of the displayed page. SetEntity sets a one-shot flag so that the next
 * DisplayWebPage shows only that journal. Without the flag, every journal in the data store is
 * shown, oldest first. Each binding object is kept in _journalList, and UnRegisterEvents disposes
 * them. Pictures are saved under GUID file names in the temp folder and are shrunk first when they
 * exceed the size bounds.
 */
using System.Collections;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Drawing;
using System;
using System.IO;
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Interface to the Web Content for News Page for 
    /// News Page Wizard
    /// </summary>
    public class NewsPageWizardHandler:DefaultPageHandler,IPageHandler
    {
        #region Private Constants

        /// <summary>
        /// Bounds for journal pictures. They decide when a picture is resized, and the width is
        /// also passed to the picture list binding.
        /// </summary>
        private const int MAX_IMAGE_WIDTH = 327;
        private const int MAX_IMAGE_HEIGHT = 280;

        #endregion //End of Private Constants

        #region Private Member Variable

        /// <summary>
        /// Holds every binding created by DisplayWebPage so that UnRegisterEvents can dispose them.
        /// </summary>
        private ArrayList _journalList;
        private bool _displaySelectedJournal;
        private Journal _selectedJournal;
        #endregion //End of Private Member Variable

        #region Constructor

        /// <summary>
        /// Constructor for NewsPageWizardHandler
        /// </summary>
        public NewsPageWizardHandler()
        {
            _journalList = new ArrayList();
            _displaySelectedJournal = false;
            _selectedJournal = null;
        }

        #endregion //End of Constructor
        #region IPageHandler Members

        /// <summary>
        /// DisplayWebPage
        /// </summary>
        /// <returns></returns>
        public override DisplayWebPageResult DisplayWebPage()
        {
            //Reset the Browser to a Null Web Page.
            updateWeb.GoToUrl(@"null_journal.html");
           
            //Create a list of Bindable Fields which describe
            //all the journal fields.
            List<Journal> journals;
            // The flag is set by SetEntity. It is cleared on the next line, so only the display
            // that follows shows the single selected journal.
            if (_displaySelectedJournal)
            {
                _displaySelectedJournal = !_displaySelectedJournal;
                journals = new List<Journal>();
                journals.Add(_selectedJournal);
            }
            else
            {
                // Copies the store's values so they can be sorted without touching the store.
                journals = new List<Journal>(DataStore.Journal.Entities.Values);
                journals.Sort(delegate(Journal x, Journal y)
                {
                    // A journal with no date counts as DateTime.MinValue, so undated journals sort
                    // ahead of all dated ones.
                    System.DateTime val1 = x.DateTime.Value.HasValue ? x.DateTime.Value.Value : System.DateTime.MinValue;
                    System.DateTime val2 = y.DateTime.Value.HasValue ? y.DateTime.Value.Value : System.DateTime.MinValue;

                    return val1.CompareTo(val2);
                });
            }

            foreach (Journal journal in journals)
            {
                _journalList.Add(new BindableElement<String>(
                        ElementType.Span,
                        "JournalEntry" + journal.Id.ToString(),
                        journal.JournalEntry,
                        true,
                        "JournalList",
                        DataType.HTML));
                new UpdateHtmlElementFormat(
                        ElementType.Div,
                        "images" + journal.Id.ToString(),
                        true, "JournalList");
                _journalList.Add( new 
                    BindableListWithElementType<JournalPicture>(
                    "images" + journal.Id.ToString(),
                    journal.JournalPictures,
                    delegate(JournalPicture value, Guid guid)
                    {
                        // The file name is the temp folder plus the binding's GUID plus ".jpg",
                        // which is the pattern NullTemplateHandler.NotifyAppExit deletes on exit.
                        string tempFilePath = String.Format("{0}{1}.jpg",
                                      System.IO.Path.GetTempPath(),
                                      guid);

                        string imageWdith = String.Empty;
                        string imageHeight = String.Empty;

                        MemoryStream stream = new MemoryStream(value.EditedFileData.Value);
                        Image origImage = Image.FromStream(stream);
                        Image newImage;

                        // A picture larger than the bounds in either direction is replaced by the
                        // result of ImageUtility.ZoomImageToBounds, called with both bounds. For
                        // example, 654x200 is replaced, but 300x280 is saved as it is.
                        if ((origImage.Width > MAX_IMAGE_WIDTH) ||
                            (origImage.Height > MAX_IMAGE_HEIGHT))
                        {
                            newImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(stream.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
                            origImage.Dispose();
                            origImage = newImage;
                        }

                        origImage.Save(tempFilePath);
                        // The reported size is the size of the image actually saved, so after
                        // resizing it is the zoomed size.
                        imageWdith = origImage.Width.ToString();
                        imageHeight = origImage.Height.ToString();
                        origImage.Dispose();

                        // Packs the result as "guid?path?width?height". The second delegate splits
                        // this string on '?'.
                        return String.Format("{0}?{1}?{2}?{3}",
                        guid.ToString(), tempFilePath,
                        imageWdith, imageHeight);
                    },
                    delegate(ref List<string> imageList,
                    ref List<string> imageSetupList, int imageCount,
                    String imageStr, Boolean displayNewItem,
                    IBindableDictionary<Guid, JournalPicture> bindableList,
                    String linkQuery)
                    {
                        String savedOriginalFileName = null;
                        String imageListString = String.Empty;
                        String imageWdith = String.Empty;
                        String imageHeight = String.Empty;

                        // When imageStr is null, nothing is added to imageList, and the setup
                        // entry gets an empty image string, width and height.
                        if (imageStr != null)
                        {
                            String[] tokens = imageStr.Split('?');

                            savedOriginalFileName = tokens[1];
                            imageList.Add(savedOriginalFileName);

                            imageListString = String.Format("{0}?{1}",
                            tokens[0], tokens[1]);
                            imageWdith = tokens[2];
                            imageHeight = tokens[3];
                        }

                        // Entries are numbered from 1 and separated by '^', with an empty second
                        // field. For example, imageCount 0 with "g?p?300?200" gives
                        // "1^^g?p^300^200".
                        imageSetupList.Add(
                        String.Format("{0}^{1}^{2}^{3}^{4}",
                        imageCount + 1, "", imageListString, imageWdith, imageHeight));
                    },
                    HTMLFormatType.MultiImageJournal,
                    "images" + journal.Id.ToString(),
                    MAX_IMAGE_WIDTH.ToString(), ElementType.DisplayImage, null));

                //Date
                _journalList.Add(new BindableElement<DateTime?>(
                    ElementType.Paragraph,
                    "JournalDateTime" + journal.Id.ToString(),
                    journal.DateTime,
                    delegate(DateTime? value)
                    {
                        // A journal with no date shows an empty paragraph instead of a date.
                        if (value != null)
                        {
                            return value.Value.ToLongDateString();
                        }
                        else
                        {
                            return String.Empty;
                        }
                    }, 
                    true,
                    "JournalList",
                    ElementType.Div, "JournalDateTimeCSS"));
                

                
                //Subject
                _journalList.Add(new BindableElement<String>(
                    ElementType.Header,
                    "JournalSubject" + journal.Id.ToString(),
                    journal.JournalSubject,
                    true,
                    "JournalList"));
            }

            return DisplayWebPageResult.Result_OK;
        }

        /// <summary>
        /// UnRegisterEvents
        /// </summary>
        public override void UnRegisterEvents()
        {
            // The foreach casts each item to IDisposable, so everything added to _journalList must
            // implement it.
            foreach (IDisposable element in _journalList)
            {
                element.Dispose();
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        public override void Update()
        {
        }

        /// <summary>
        /// SetEntity
        /// </summary>
        /// <param name="o"></param>
        public override void SetEntity(IEntity o)
        {
            // The `as` cast gives null for an entity that is not a Journal, but the flag is set
            // either way.
            _selectedJournal = o as Journal;
            _displaySelectedJournal = true;
        }

        /// <summary>
        /// UploadFileName
        /// </summary>
        public override string UploadFileName
        {
            // Name of the generated page that is uploaded for this handler.
            get { return "MENU.news.html"; }
        }

        /// <summary>
        /// GetEntity
        /// </summary>
        /// <returns></returns>
        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="iPageHandler"></param>
        /// <returns></returns>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            // Equality depends only on type: any two NewsPageWizardHandler instances compare
            // equal, whatever journal they hold.
            if ((iPageHandler == null) ||
                (!(iPageHandler is NewsPageWizardHandler)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ForceUpdate
        /// </summary>
        /// <returns></returns>
        public override bool ForceUpdate()
        {
            return false;
        }
        #endregion //End of IPageHandler Members
    }
}
