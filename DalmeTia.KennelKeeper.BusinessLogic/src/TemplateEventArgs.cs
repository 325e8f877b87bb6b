/*
 * Event data passed between the website template code and its handlers. TemplateEventArgs carries
 * one request, and EType says what kind. Setting most properties also overwrites EType: Address
 * sets UrlAddress, TemplateLoc sets TemplateLoc, and most others set Data. DataStream and
 * StreamType leave EType unchanged, and SetPreviewMode writes it directly. The last such setter
 * called therefore decides EType; setting Data after TemplateLoc, for example, turns the event
 * into a Data event. BasicDogInfoContainer, DogListWebsiteInfo and DogImageWebsiteInfo hold the
 * details for a list of dogs or a set of images.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Holds one dog's id, name string and whether to create a link. The values are fixed at
    /// construction because the properties have getters only.
    /// </summary>
    public class BasicDogInfoContainer
    {
        String _id;
        String _regName;
        bool _createLink;

        public BasicDogInfoContainer(String gId, String sName, bool createLink)
        {
            _id = gId;
            _regName = sName;
            _createLink = createLink;
        }

        public String id
        {
            get { return _id; }
        }

        public String regName
        {
            get { return _regName; }
        }

        public bool createLink
        {
            get { return _createLink; }
        }
    }

    // This data assmes the that dog list is containined in a "list-type" format like an
    // HTML table or unordered list
    public class DogListWebsiteInfo
    {
        private String _titleId;
        private String _dogListId;
        /// <summary>
        /// The single-list constructor stores -1 here. The other constructors store the caller's
        /// value.
        /// </summary>
        private int _dogListCollectionNum;
        /// <summary>
        /// No constructor sets this, so it starts at 0 until a caller assigns it.
        /// </summary>
        private int _selectedDogIndex;
        private HTMLFormatType _htmlFormatType;
        private bool _selectedItemTreatedDifferent;
        private LinkType _specialLinkType;

        // use this if template uses a single Dog List table.
        public DogListWebsiteInfo(String titleId, String dogListId, HTMLFormatType formatType)
        {
            // The single-list form sets the collection number to -1, treats the selected item
            // differently and uses the Dog link type.
            DogListWebsiteInfoInternal(titleId, dogListId, -1, formatType, true, LinkType.Dog);
        }

        // use this one if template uses a collection of Dog List tables to display dogs
        public DogListWebsiteInfo(String titleId, String dogListId, int dogListCollectionNum, HTMLFormatType formatType)
        {
            // Same defaults as the single-list constructor apart from the caller's collection
            // number.
            DogListWebsiteInfoInternal(titleId, dogListId, dogListCollectionNum, formatType, true, LinkType.Dog); ;
        }

        // use this one if template uses a collection of Dog List tables to display dogs and the selected
        // dog is displayed differently.
        public DogListWebsiteInfo(String titleId, String dogListId, int dogListCollectionNum, HTMLFormatType formatType, bool treatSelectedItemDifferently, LinkType specialLinkType)
        {
            DogListWebsiteInfoInternal(titleId, dogListId, dogListCollectionNum, formatType, treatSelectedItemDifferently, specialLinkType);
        }

        /// <summary>
        /// All three constructors pass through here, so every field but _selectedDogIndex is
        /// assigned on construction.
        /// </summary>
        private void DogListWebsiteInfoInternal(String titleId, String dogListId, int dogListCollectionNum, HTMLFormatType formatType, bool treatSelectedItemDifferently, LinkType specialLinkType)
        {
            _titleId = titleId;
            _dogListId = dogListId;
            _dogListCollectionNum = dogListCollectionNum;
            _htmlFormatType = formatType;
            _selectedItemTreatedDifferent = treatSelectedItemDifferently;
            _specialLinkType = specialLinkType;
        }

        public String TitleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }

        public String DogListId
        {
            get { return _dogListId; }
            set { _dogListId = value; }
        }

        public int DogListCollectionNum
        {
            get { return _dogListCollectionNum; }
            set { _dogListCollectionNum = value; }
        }

        public int SelectedDogIndex
        {
            get { return _selectedDogIndex; }
            set { _selectedDogIndex = value; }
        }

        public HTMLFormatType FormatType
        {
            get { return _htmlFormatType; }
            set { _htmlFormatType = value; }
        }

        /// <summary>
        /// This and SpecialLinkType have no setter, so only a constructor can change them.
        /// </summary>
        public bool TreatSelectedItemDifferent
        {
            get { return _selectedItemTreatedDifferent; }
        }

        public LinkType SpecialLinkType
        {
            get { return _specialLinkType; }
        }
    }

    /// <summary>
    /// Describes a set of dog images by list, parent id, width string and display format. The list
    /// is stored by reference, so later changes the caller makes to it show through DogImagesList.
    /// </summary>
    public class DogImageWebsiteInfo
    {
        private List<string> _dogImagesList;
        private string _parentId;
        /// <summary>
        /// Kept as a string exactly as given; no number is parsed here.
        /// </summary>
        private string _picWidth;
        private HTMLFormatType _imageDisplayFormat;

        public DogImageWebsiteInfo(List<string> dogImagesList, string parentId, string picWidth, HTMLFormatType imageDisplayFormat)
        {
            _dogImagesList = dogImagesList;
            _parentId = parentId;
            _picWidth = picWidth;
            _imageDisplayFormat = imageDisplayFormat;
        }

        public HTMLFormatType ImageWebFormatStyle
        {
            get { return _imageDisplayFormat; }
            set { _imageDisplayFormat = value; }
        }

        public string PictureWidth
        {
            get { return _picWidth; }
            set { _picWidth = value; }
        }

        public string ParentID
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public List<string> DogImagesList
        {
            get { return _dogImagesList; }
            set { _dogImagesList = value; }
        }
    }

    /// <summary>
    /// Every data setter below also sets EType, so a handler should read EType after all properties
    /// have been set.
    /// </summary>
    public class TemplateEventArgs : EventArgs
    {
        private String _UrlAddress;
        private ElementType _element;
        private String _id;
        private String _data;
        private EventType _etype;
        private List<BasicDogInfoContainer> _basicDogInfoList;
        private bool _createHTMLElement;
        private String _createHTMLElementParentArea;
        private ElementType _parentElementType;
        private String _parentId;
        private LinkType _link;
        private LinkStyle _linkStyle;
        private String _templateLoc;
        private Stream _htmlStream;
        private DogListWebsiteInfo _dogListWebsiteInfo;
        private DogImageWebsiteInfo _dogImageWebsiteInfo;
        private FileStreamType _streamType;
        private DataType _dataType;
        private HtmlDogFormat _dogFormat;

        /// <summary>
        /// EType and Element start at None. Unassigned fields keep C# defaults: null references,
        /// false, and zero for the enums.
        /// </summary>
        public TemplateEventArgs()
        {
            _UrlAddress = _id = _data = null;
            _etype = EventType.None;
            _element = ElementType.None;
            _dogFormat = null;
        }

        /// <summary>
        /// Read-only here. EType changes only through the other setters or SetPreviewMode.
        /// </summary>
        public EventType EType
        {
            get { return _etype; }
        }

        public String Address
        {
            get { return _UrlAddress; }
            // An address setter marks the event as a URL event even if data fields were set
            // earlier.
            set { _UrlAddress = value; _etype = EventType.UrlAddress; }
        }

        public String Id
        {
            get { return _id; }
            set { _id = value; _etype = EventType.Data; }
        }

        public ElementType Element
        {
            get { return _element; }
            set { _element = value; _etype = EventType.Data; }
        }

        public String Data
        {
            get { return _data; }
            set { _data = value; _etype = EventType.Data;}
        }


        public DataType DataFormat
        {
            get { return _dataType; }
            set { _dataType = value; _etype = EventType.Data; }

        }

        public List<BasicDogInfoContainer> BasicDogInfoList
        {
            get { return _basicDogInfoList; }
            set { _basicDogInfoList = value; _etype = EventType.Data; }
        }

        public bool CreateHTMLElement
        {
            get { return _createHTMLElement; }
            set { _createHTMLElement = value; _etype = EventType.Data; }
        }

        public String CreateHTMLElementParentArea
        {
            get { return _createHTMLElementParentArea; }
            set { _createHTMLElementParentArea = value; _etype = EventType.Data; }
        }

        public ElementType ParentHTMLElementType
        {
            get { return _parentElementType; }
            set { _parentElementType = value; _etype = EventType.Data; }
        }

        public String ParentHTMLElementId
        {
            get { return _parentId; }
            set { _parentId = value; _etype = EventType.Data; }
        }

        public LinkType TypeOfLink
        {
            get { return _link; }
            set { _link = value; _etype = EventType.Data; }
        }

        public LinkStyle StyleOfLink
        {
            get { return _linkStyle; }
            set { _linkStyle = value; _etype = EventType.Data; }
        }

        public String TemplateLoc
        {
            get { return _templateLoc; }
            // Marks the event as a template-location event, replacing any Data or UrlAddress type
            // set before it.
            set { _templateLoc = value; _etype = EventType.TemplateLoc; }
        }

        /// <summary>
        /// Leaves EType alone, so a stream can be attached to any kind of event.
        /// </summary>
        public Stream DataStream
        {
            get { return _htmlStream; }
            set { _htmlStream = value; }
        }

        public FileStreamType StreamType
        {
            get { return _streamType; }
            set { _streamType = value; }
        }

        /// <summary>
        /// Write-only. It stores any EventType value as EType, overriding what the other setters
        /// chose.
        /// </summary>
        public EventType SetPreviewMode
        {
            set { _etype = value; }
        }

        public DogListWebsiteInfo DogListWebsiteDetails
        {
            get { return _dogListWebsiteInfo; }
            set { _dogListWebsiteInfo = value; _etype = EventType.Data; }
        }

        public DogImageWebsiteInfo DogImageWebsiteDetails
        {
            get { return _dogImageWebsiteInfo; }
            set { _dogImageWebsiteInfo = value; _etype = EventType.Data; }
        }

        public HtmlDogFormat DogFormat
        {
            get { return _dogFormat; }
            // Like the other data setters, this marks the event as Data even when the value is
            // null.
            set { _dogFormat = value; _etype = EventType.Data; }
        }
    }
}
