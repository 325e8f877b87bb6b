/*
 * Renders a keyed bindable collection of entities into page content through the shared
 * TemplateDataChanged instance. BindableListWithElementType formats each item with a delegate. In
 * comma mode it joins the results into one caption-prefixed string sent as text. In the image
 * modes it hands each result to an image setup delegate, which fills a list that is stored in a
 * DogImageWebsiteInfo and pushed through UpdateWebPageParameters and TemplateInfoChanged.
 * BindableListWithElementTypeItemChanged works on FrontPagePicture items and rebuilds its per-item
 * subscriptions whenever the collection changes. Both re-render on events, and their Dispose
 * detaches handlers and can delete files named in the image list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableListWithElementType<TChild> : IDisposable where TChild : Entity<TChild>, new()
    {
        private String _htmlTag;
        private TemplateDataChanged _updateWeb;
        private IBindableDictionary<Guid, TChild> _bindableDictionary;
        /// <summary>
        /// Snapshot of the dictionary's values, taken at init and after each add or remove; the
        /// remove handler detaches from these items.
        /// </summary>
        private List<TChild> _prevBindableListElements;
        private FormatHtmlWithGuid<TChild> _htmlFormat;

        private HTMLFormatType _fmt;
        private ElementType _etype;
        /// <summary>
        /// Passed by ref to the image setup delegates on every Update, so its contents carry over
        /// between renders. In Dispose, with _specialCleanup set, the entries that name existing
        /// files are deleted.
        /// </summary>
        private List<String> _imageList;
        private String _query;
        private String _caption;
        /// <summary>
        /// False at init and set true by BindableList_ItemAdded; it is handed to the image setup
        /// delegates on each render and stays true for all later renders of this instance.
        /// </summary>
        private bool _displayNewItem;
        private MultiImageSetup<TChild> _multiImageSetup;
        private MultiImageSetupWithUpload<TChild> _multiImageSetupWithUpload;
        /// <summary>
        /// Created once at init; each image-mode render replaces its DogImagesList and pushes the
        /// same object again.
        /// </summary>
        private DogImageWebsiteInfo _dogImageWebsiteInfo;
        private bool _inUploadMode;
        /// <summary>
        /// Only the last constructor overload can set this; it decides whether Dispose deletes the
        /// files in _imageList.
        /// </summary>
        private bool _specialCleanup;

        /// <summary>
        /// Called with no arguments when the collection is empty; its result is appended to the
        /// text before the comma output is built.
        /// </summary>
        private FormatEmptyHtml _preemptyHtml;
        /// <summary>
        /// Called after the page update when the collection is empty.
        /// </summary>
        private PostEmptyHtml _postemptyHtml;

        /// <summary>
        /// All constructors forward to BindableListWithElementInit; the overloads differ only in
        /// which optional parts (image setup delegate, upload mode, empty-list callbacks, caption,
        /// file cleanup) they fill, and the rest stay null, false or empty.
        /// </summary>
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, String caption, FormatHtmlWithGuid<TChild> fhtml, FormatEmptyHtml emptyHtml, PostEmptyHtml postEmptyHtml, HTMLFormatType fmt, ElementType etype)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, null, null, etype, null, caption, false, null, false, emptyHtml, postEmptyHtml);
        }
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, String caption, FormatHtmlWithGuid<TChild> fhtml, HTMLFormatType fmt, ElementType etype)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, null, null, etype, null, caption, false, null, false, null, null);
        }
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, HTMLFormatType fmt, ElementType etype)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, null, null, etype, null, String.Empty, false, null, false, null, null);
        }
        /// <summary>
        /// qInfo becomes _query, which is only passed on to the image setup delegates.
        /// </summary>
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, HTMLFormatType fmt, ElementType etype, String qInfo)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, null, null, etype, qInfo, String.Empty, false, null, false, null, null);
        }
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, MultiImageSetup<TChild> multiImageSetup, HTMLFormatType fmt, String parentId, String pictureWidth, ElementType etype, String qInfo)
        {
            BindableListWithElementInit(tag, bindList, fhtml, multiImageSetup, fmt, parentId, pictureWidth, etype, qInfo, String.Empty, false, null, false, null, null);
        }
        /// <summary>
        /// The upload delegate is stored while the plain setup delegate is null, so Update takes
        /// its upload branch and also passes inUploadMode.
        /// </summary>
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, MultiImageSetupWithUpload<TChild> multiImageSetup, HTMLFormatType fmt, String parentId, String pictureWidth, ElementType etype, String qInfo, bool inUploadMode)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, parentId, pictureWidth, etype, qInfo, String.Empty, inUploadMode, multiImageSetup, false, null, null);
        }
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, MultiImageSetupWithUpload<TChild> multiImageSetup, FormatEmptyHtml emptyHtml, PostEmptyHtml postEmptyHtml, HTMLFormatType fmt, String parentId, String pictureWidth, ElementType etype, String qInfo, bool inUploadMode)
        {
            BindableListWithElementInit(tag, bindList, fhtml, null, fmt, parentId, pictureWidth, etype, qInfo, String.Empty, inUploadMode, multiImageSetup, false, emptyHtml, postEmptyHtml);
        }
        public BindableListWithElementType(String tag, IBindableDictionary<Guid, TChild> bindList, FormatHtmlWithGuid<TChild> fhtml, MultiImageSetup<TChild> multiImageSetup, HTMLFormatType fmt, String parentId, String pictureWidth, ElementType etype, String qInfo, bool specialCleanup)
        {
            BindableListWithElementInit(tag, bindList, fhtml, multiImageSetup, fmt, parentId, pictureWidth, etype, qInfo, String.Empty, false, null, specialCleanup, null, null);
        }
        private void BindableListWithElementInit(
            String tag,
            IBindableDictionary<Guid, TChild> bindList,
            FormatHtmlWithGuid<TChild> fhtml,
            MultiImageSetup<TChild> multiImageSetup,
            HTMLFormatType fmt,
            String parentId,
            String pictureWidth,
            ElementType etype,
            String qInfo,
            String caption,
            bool uploadMode,
            MultiImageSetupWithUpload<TChild> multiImagefmtUpload,
            bool specialCleanup,
            FormatEmptyHtml emptyHtml,
            PostEmptyHtml postemptyHtml)
        {
            _fmt = fmt;
            _htmlTag = tag;
            _bindableDictionary = bindList;
            _htmlFormat = fhtml;
            _etype = etype;
            _imageList = new List<String>();
            _query = qInfo;
            _displayNewItem = false;
            _caption = caption;
            _multiImageSetup = multiImageSetup;
            // Built before the null check, so it exists even when no dictionary is given.
            _dogImageWebsiteInfo = new DogImageWebsiteInfo(null, parentId, pictureWidth, _fmt);
            _inUploadMode = uploadMode;
            _multiImageSetupWithUpload = multiImagefmtUpload;
            _specialCleanup = specialCleanup;
            _preemptyHtml = emptyHtml;
            _postemptyHtml = postemptyHtml;

            // Make sure the property is not null
            if (_bindableDictionary == null)
            {
                // With a null dictionary there is no snapshot, no subscription, _updateWeb stays
                // unset and no first render is sent.
                return;
            }

            // Get Copy of to New Collection
            _prevBindableListElements = GetElementsFromList(_bindableDictionary.Values);

            // Register the item changed event to the bindable dictionary
            _bindableDictionary.Changed += this.BindableList_ItemChanged;

            _updateWeb = TemplateDataChanged.getInstance();
            Update();
        }

        /// <summary>
        /// Copies the items into a new list, so later changes to the dictionary do not alter the
        /// snapshot; an empty input gives an empty list.
        /// </summary>
        private static List<TChild> GetElementsFromList(IEnumerable<TChild> list)
        {
            List<TChild> retval = new List<TChild>();

            foreach (TChild child in list)
            {
                retval.Add(child);
            }

            return retval;
        }

        private void UnRegisterItemsInCollection(IEnumerable<TChild> list)
        {
            foreach (TChild child in list)
            {
                // Item changes use the same handler as collection changes, so editing any single
                // item triggers a full re-render.
                child.Changed -= this.BindableList_ItemChanged;
            }
        }

        private void RegisterItemsInCollection(IEnumerable<TChild> list)
        {
            foreach (TChild child in list)
            {
                child.Changed += this.BindableList_ItemChanged;
            }
        }

        void BindableList_ItemRemoved(object sender, EventArgs e)
        {
            // Dont register for item changed events due to items become dirty, this will be handled elsewhere

            // 1. Unregister the item changed event of all the elements that may be removed
            UnRegisterItemsInCollection(_prevBindableListElements);

            // 2. Register the item changed event to the new collections
            RegisterItemsInCollection(_bindableDictionary.Values);

            // 3. Update the original list with new list
            _prevBindableListElements = GetElementsFromList(_bindableDictionary.Values);

            Update();
        }

        void BindableList_ItemAdded(object sender, EventArgs e)
        {
            // Dont register for item changed events due to items become dirty, this will be handled elsewhere

            // 1. Unregister the item changed event of all the elements that may be removed
            UnRegisterItemsInCollection(_bindableDictionary.Values);

            // 2. Register the item changed event to the new collections
            RegisterItemsInCollection(_bindableDictionary.Values);

            // 3. Update the original list with new list
            _prevBindableListElements = GetElementsFromList(_bindableDictionary.Values);

            // The new-item flag goes to the setup delegates on this render and on every later one.
            _displayNewItem = true;
            Update();
        }

        void BindableList_ItemChanged(object sender, EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            // Without a formatter nothing is rendered at all, not even the empty-collection
            // callbacks.
            if (_htmlFormat == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            List<String> imageList = new List<String>();

            // Zero-based position of the item in the dictionary's enumeration order, handed to the
            // setup delegate.
            int cntr = 0;
            foreach (TChild e in _bindableDictionary.Values)
            {
                String tmpStr = _htmlFormat(e, e.Id);
                if (_fmt == HTMLFormatType.Comma)
                {
                    // Items formatted as "A", "B" and "C" give "A, B, C". An empty first result
                    // leaves the builder empty, so "" followed by "B" gives "B" with no leading
                    // comma.
                    if (sb.Length == 0)
                    {
                        sb.AppendFormat("{0}", tmpStr);
                    }
                    else
                    {
                        sb.AppendFormat(", {0}", tmpStr);
                    }
                }
                else if (_fmt == HTMLFormatType.MultiImageWithNavigation
                    || _fmt == HTMLFormatType.MultiImageNoNavigation
                    || _fmt == HTMLFormatType.MultiImageNoNavigationMultipleDogsCategory
                    || _fmt == HTMLFormatType.MultiImageJournal
                    )
                {
                    // If both setup delegates are set, only the plain one runs. If neither is set,
                    // the item is formatted but nothing is added to the image list.
                    if (_multiImageSetup != null)
                    {
                        _multiImageSetup(ref _imageList, ref imageList, cntr, tmpStr, _displayNewItem, _bindableDictionary, _query);
                    }
                    else if (_multiImageSetupWithUpload != null)
                    {
                        _multiImageSetupWithUpload(ref _imageList, ref imageList, cntr, tmpStr, _displayNewItem, _bindableDictionary, _query, _inUploadMode);
                    }
                }
                else
                {
                    // Any other format throws on the first item. With an empty collection the loop
                    // body never runs, so no exception occurs and no branch below sends anything.
                    throw new System.NotImplementedException();
                }

                cntr++;
            }

            if (_bindableDictionary.Values.Count == 0)
            {
                // We need to display the default image in the situation no images where selected
                if (_preemptyHtml != null)
                {
                    String resHTML = _preemptyHtml();
                    // The pre-empty text only reaches the page in comma mode, because the builder
                    // is only read in that branch.
                    sb.AppendFormat("{0}", resHTML);
                }
            }

            if (_fmt == HTMLFormatType.Comma)
            {
                String str = sb.ToString();
                if (str.Equals(String.Empty))
                {
                    // An empty result sends nothing and leaves the page as it was. Because this
                    // returns early, the post-empty callback is skipped too, for example on an
                    // empty collection with no pre-empty callback.
                    return;
                }
                else if (str.Equals("CLEARENTRY"))
                {
                    // Only a result that is exactly "CLEARENTRY" sends an empty string, clearing
                    // the element without the caption.
                    str = String.Empty;
                }
                else
                {
                    // The caption goes in front of the list, e.g. caption "Titles: " and "A, B" give
                    // "Titles: A, B".
                    str = _caption + str;
                }
                _updateWeb.UpdateWebSite(_etype, this._htmlTag, str);
            }
            else if (_fmt == HTMLFormatType.MultiImageWithNavigation
                || _fmt == HTMLFormatType.MultiImageNoNavigation
                || _fmt == HTMLFormatType.MultiImageNoNavigationMultipleDogsCategory
                || _fmt == HTMLFormatType.MultiImageJournal
                )
            {
                // The element, tag and image details are written into the shared instance's
                // UpdateWebPageParameters before TemplateInfoChanged is called. That call takes no
                // arguments, so these fields are how this render is passed along.
                _dogImageWebsiteInfo.DogImagesList = imageList;
                _updateWeb.UpdateWebPageParameters.Element = _etype;
                _updateWeb.UpdateWebPageParameters.Id = this._htmlTag;
                _updateWeb.UpdateWebPageParameters.DogImageWebsiteDetails = _dogImageWebsiteInfo;

                _updateWeb.TemplateInfoChanged();
            }

            if (_bindableDictionary.Values.Count == 0)
            {
                // This runs after the page update in both modes, unless the comma branch returned
                // early.
                if (_postemptyHtml != null)
                {
                    _postemptyHtml();
                }
            }

        }

        /// The IDisposable interface requires us to write this method
        /// to clean up our registered events.
        public void Dispose()
        {
            // Unregister all the events
            _bindableDictionary.ItemAdded -= BindableList_ItemAdded;
            _bindableDictionary.ItemRemoved -= BindableList_ItemRemoved;
            _bindableDictionary.Changed -= BindableList_ItemChanged;

            // Detaches the per-item handlers from the items now in the dictionary.
            foreach (TChild e in _bindableDictionary.Values)
            {
                e.Changed -= BindableList_ItemChanged;
            }

            if (_specialCleanup)
            {
                foreach (String str in _imageList)
                {
                    // Only non-null strings that name an existing file are deleted. A failed
                    // delete is ignored, so the remaining files are still tried.
                    if (str != null && System.IO.File.Exists(str))
                    {
                        try
                        {
                            System.IO.File.Delete(str);
                        }
                        catch (Exception)
                        {
                            // Nothing we can do about it!
                        }
                    }
                }
            }

        }
    }
   
    /// <summary>
    /// Renders FrontPagePicture collections in image mode only. Each picture's own Changed event is
    /// tracked separately from the dictionary's Changed event.
    /// </summary>
    public class BindableListWithElementTypeItemChanged :
        IDisposable
    {
        private String _htmlTag;
        private TemplateDataChanged _updateWeb;
        private IBindableDictionary<Guid, FrontPagePicture> _bindableDictionary;
        private FormatHtmlWithGuid<FrontPagePicture> _htmlFormat;

        private HTMLFormatType _fmt;
        private ElementType _etype;
        private List<String> _imageList;
        private String _query;
        private bool _displayNewItem;
        private MultiImageSetup<FrontPagePicture> _multiImageSetup;
        private DogImageWebsiteInfo _dogImageWebsiteInfo;

        public BindableListWithElementTypeItemChanged(
            String tag,
            IBindableDictionary<Guid, FrontPagePicture> bindList,
            FormatHtmlWithGuid<FrontPagePicture> fhtml,
            MultiImageSetup<FrontPagePicture> multiImageSetup,
            HTMLFormatType fmt,
            String parentId,
            String pictureWidth,
            ElementType etype,
            String qInfo)
        {
            BindableListWithElementInit(
                tag,
                bindList,
                fhtml,
                multiImageSetup,
                fmt,
                parentId,
                pictureWidth,
                etype,
                qInfo);
        }
        private void BindableListWithElementInit(
            String tag,
            IBindableDictionary<Guid, FrontPagePicture> bindList,
            FormatHtmlWithGuid<FrontPagePicture> fhtml,
            MultiImageSetup<FrontPagePicture> multiImageSetup,
            HTMLFormatType fmt,
            String parentId,
            String pictureWidth,
            ElementType etype,
            String qInfo)
        {
            _fmt = fmt;
            _htmlTag = tag;
            _bindableDictionary = bindList;
            _htmlFormat = fhtml;
            _etype = etype;
            _imageList = new List<String>();
            _query = qInfo;
            _displayNewItem = false;
            _multiImageSetup = multiImageSetup;
            _dogImageWebsiteInfo = new DogImageWebsiteInfo(null, parentId, pictureWidth, _fmt);
            // Created before the null check, so it is an empty list rather than null when no
            // dictionary is given.
            elements = new List<FrontPagePicture>();

            // Make sure the property is not null
            if (_bindableDictionary == null)
            {
                return;
            }

            // Register the item changed event to the bindable dictionary
            _bindableDictionary.Changed += this.BindableList_ItemChanged;

            _updateWeb = TemplateDataChanged.getInstance();
            UpdateInternalEvents();
        }

        void BindableList_ItemChanged(object sender, EventArgs e)
        {
            UpdateInternalEvents();
        }

        void BindableElement_ItemChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Holds exactly the pictures whose Changed event is hooked to BindableElement_ItemChanged.
        /// </summary>
        private List<FrontPagePicture> elements;
        /// <summary>
        /// Subscriptions are added and removed on Changed, and Update runs once after the tracked
        /// pictures are refreshed.
        /// </summary>
        private void UpdateInternalEvents()
        {
            // Detach from every tracked picture, clear the list, then hook the current pictures.
            // This keeps each picture subscribed once and drops pictures that have left the
            // dictionary.
            foreach (FrontPagePicture element in elements)
            {
                element.Changed -= this.BindableElement_ItemChanged;
            }
            elements.Clear();
            foreach (FrontPagePicture element in _bindableDictionary.Values)
            {
                element.Changed += this.BindableElement_ItemChanged;
                elements.Add(element);
            }
            Update();
        }

        private void Update()
        {
            if (_htmlFormat == null)
            {
                return;
            }

            List<String> imageList = new List<String>();

            int cntr = 0;
            foreach (FrontPagePicture e in _bindableDictionary.Values)
            {
                String tmpStr = _htmlFormat(e, e.Id);
                // Without a setup delegate the items are formatted but the image list stays empty;
                // the empty list is still pushed below.
                if (_multiImageSetup != null)
                {
                    _multiImageSetup(ref _imageList, ref imageList, cntr, tmpStr, _displayNewItem, _bindableDictionary, _query);
                }

                cntr++;
            }

            if (_bindableDictionary.Values.Count == 0)
            {
                if (_multiImageSetup != null)
                {
                    // With no pictures, the setup delegate still gets one call with counter 0 and
                    // an empty string, so what an empty collection shows depends on the delegate.
                    _multiImageSetup(ref _imageList, ref imageList, cntr, String.Empty, _displayNewItem, _bindableDictionary, _query);
                }
            }

            // The image list is pushed on every render, even when it is empty.
            _dogImageWebsiteInfo.DogImagesList = imageList;
            _updateWeb.UpdateWebPageParameters.Element = _etype;
            _updateWeb.UpdateWebPageParameters.Id = this._htmlTag;
            _updateWeb.UpdateWebPageParameters.DogImageWebsiteDetails = _dogImageWebsiteInfo;

            _updateWeb.TemplateInfoChanged();
        }

        /// The IDisposable interface requires us to write this method
        /// to clean up our registered events.
        public void Dispose()
        {
            // Unregister all the events
            _bindableDictionary.Changed -= this.BindableList_ItemChanged;
            foreach (FrontPagePicture element in elements)
            {
                element.Changed -= this.BindableElement_ItemChanged;
            }
            elements.Clear();

            // Unlike the generic class, this deletes the listed files on every Dispose, with no
            // cleanup flag.
            foreach (String str in _imageList)
            {
                if (str != null && System.IO.File.Exists(str))
                {
                    try
                    {
                        System.IO.File.Delete(str);
                    }
                    catch (Exception)
                    {
                        // Nothing we can do about it!
                    }
                }
            }
        }
    }
}
