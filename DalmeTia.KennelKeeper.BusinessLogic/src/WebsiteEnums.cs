using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// What a TemplateEventArgs asks of the preview. Address and Location are other names of
	/// UrlAddress and TemplateLoc.
	/// </summary>
	public enum EventType
	{
		None,
		Data,
		UrlAddress,
		TemplateLoc,
		FileGenerationStart,
		FileGenerationEnd,

		Address = UrlAddress,
		Location = TemplateLoc
	}

	/// <summary>
	/// How the preview writes an element's data: as text, or as markup. HTML is another name of
	/// Html.
	/// </summary>
	public enum DataType
	{
		Text,
		Html,

		HTML = Html,

		// The Simple template's names.
		TextBox = Html,

		// The Multiple Dogs Per Page template's names.
		FileInfo = Html,

		// The Categorized template's names.
		HTDocument = Html,

		// The Menu-Based Categorization template's names.
		String = Html
	}

	/// <summary>
	/// What a generated file holds: a page, or the stylesheet.
	/// </summary>
	public enum FileStreamType
	{
		Html,
		StyleSheet,

		// The Simple template's names.
		MemoryStream = Html,

		// The Multiple Dogs Per Page template's names.
		File = Html,
		Stream = StyleSheet,

		// The Categorized template's names.
		Text = Html,
		Binary = StyleSheet
	}

	/// <summary>
	/// How a link is wrapped on the page: bare, in a span, or in a strong element.
	/// </summary>
	public enum LinkStyle
	{
		None,
		Normal,
		Strong,

		// The Simple template's names.
		HYPERLINK = Normal,

		// The Categorized template's names.
		NORMAL = Normal,
		SingleBars = Normal
	}

	/// <summary>
	/// Whether a change handler is added to an entity or removed from it.
	/// </summary>
	public enum RegistrationType
	{
		Register,
		UnRegister,

		// The Simple template's names.
		Add = Register,
		rtRegisterAdd = Register,
		Remove = UnRegister,
		Unregister = UnRegister,
		rtRegisterSubtract = UnRegister,

		// The Categorized template's names.
		ADD = Register,
		REMOVE = UnRegister,

		// The Menu-Based Categorization template's names.
		SubscribeToChange = Register,
		UnSubscribeToChange = UnRegister
	}

	/// <summary>
	/// What a page handler is asked about through QueryInfo.
	/// </summary>
	public enum QueryType
	{
		Picture,
		AnchorId,

		// The Simple template's names.
		_PICTURE = Picture,

		// The Multiple Dogs Per Page template's names.
		AdditionalPicture = Picture,

		// The Categorized template's names.
		BYNAME = Picture
	}

	/// <summary>
	/// How a list of entries or pictures is laid out. The business logic names the picture
	/// layouts MultiImage*, the preview names them by their markup; each pair is one value.
	/// </summary>
	public enum HTMLFormatType
	{
		Sentence,
		NumberPaging,
		Div,
		ImageList,
		AppendBeforeReg,
		List,

		Comma = Sentence,
		MultiImageWithNavigation = NumberPaging,
		MultiImageJournal = Div,
		MultiImageNoNavigation = ImageList,
		MultiImageNoNavigationMultipleDogsCategory = AppendBeforeReg,

		// The Simple template's names.
		Passthrough = Sentence,
		UpdateDiv = Div,
		TagDivSimple = Div,
		Images = Div,
		Dropdown = List,
		TagList = List,
		ArchivedDogList = List,

		// The Multiple Dogs Per Page template's names.
		DisplayMultiItemCommaSpaceString = Sentence,
		HTMLThreeLines = Sentence,
		ImageGUIDHref = Div,
		DogPageJournalTwo = ImageList,
		ImageArray = AppendBeforeReg,
		HTMLScroll = AppendBeforeReg,
		BasicCenteringWithoutPadding = List,

		// The Categorized template's names.
		OverwriteExisting = Sentence,
		InsertAtEndOfExisting = Sentence,
		OneMultipleImage = Div,
		WithinParentElement = NumberPaging,
		IMAGELIST = ImageList,
		BORDER = List,

		// The Menu-Based Categorization template's names.
		HTMLFormatTypeOne = Sentence,
		HTMLFormatTypeFour = ImageList,
		MultiImage = ImageList,
		HTMLFormatTypeTwo = List,
		ListFormat = List,
		PlainText = List,
		ExclusiveList = List
	}

	/// <summary>
	/// The kind of page element a data event updates; the preview acts on each kind in its own
	/// way. The business logic's own names for some kinds are aliases.
	/// </summary>
	public enum ElementType
	{
		None,
		Css,
		HtmlText,
		HtmlTitle,
		DogBkGround,
		DogSireAndDam,
		DogOther,
		MenuLinkCreation,
		DogHyperLink,
		DogImage,
		DogImageEmpty,
		DogImages,
		DogList,
		DogList2,
		DogMultipleCategoryList,
		DogFamilies,
		DogAncestors,
		CategoryList,
		CategoryListCurrent,
		CustomId,
		OnloadOnUnLoad,
		DogImageHeadings,
		DogParentCategory,

		Header = HtmlText,
		Paragraph = DogBkGround,
		Span = DogOther,
		Div = DogImageHeadings,
		DisplayImage = DogImages,
		PopulateOffspring = DogFamilies,
		PopulateParents = DogAncestors,
		LinkParagraph = DogHyperLink,

		// The Simple template's names.
		HtmlElement = Css,
		divider = HtmlText,
		WebSiteSettingsStartPageWebsiteTitle = HtmlTitle,
		newsDate = DogBkGround,
		Kennel = DogOther,
		Text = DogOther,
		Generic = DogOther,
		FrontPageHtml = DogOther,
		NewsPageContent = DogOther,
		menuElement = MenuLinkCreation,
		Int = DogHyperLink,
		Images = DogImages,
		PedigreePageImage = DogImages,
		FrontPage = DogImages,
		Category = DogList2,
		UpdatedList = DogList2,
		ArchivedDogList = DogList2,
		Settings = DogFamilies,
		Both = DogAncestors,
		Clearable = CustomId,
		newsSections = DogImageHeadings,

		// The Multiple Dogs Per Page template's names.
		InnerText = HtmlText,
		JournalSubject = HtmlText,
		FrontPageTitle = DogBkGround,
		InnerHtml = DogOther,
		Contents = DogOther,
		DogName = DogOther,
		PageContent = DogOther,
		JournalPageEntry = DogOther,
		ConvertStringToElement = DogOther,
		StartPageMenuTotal1 = MenuLinkCreation,
		InsertMarkup = DogHyperLink,
		CreatePedigreeSiteLinkAuto = DogHyperLink,
		Image = DogImages,
		ImageList = DogImages,
		DogPicture = DogImages,
		JournalTableStart = DogImages,
		CategoryMenuList = DogList2,
		UpdateDogInformation = DogMultipleCategoryList,
		LinkedIdBulletedDogList = DogFamilies,
		RichEdit = DogFamilies,
		BulletedDogList = DogAncestors,
		DogParents = DogAncestors,
		LinkUsingHref = CategoryListCurrent,
		CopyInnerHtml = CustomId,
		ScrollUsingJs = OnloadOnUnLoad,
		JournalImagesStartAndEnd = DogImageHeadings,
		DisableDivCommand = DogImageHeadings,
		HorizontalScrollAddNewImages = DogImageHeadings,
		GetDogImageLinksAndPositionInfo = DogParentCategory,

		// The Categorized template's names.
		WebSiteSettings = Css,
		MENUITEM = MenuLinkCreation,
		TEXT = HtmlText,
		SPAN = DogBkGround,
		HTMLSPAN = DogOther,
		DIV = DogImageHeadings,
		IMG = DogImages,
		UpdateBars = DogFamilies,
		UpdateParents = DogAncestors,
		PedigreeLink = DogHyperLink,
		PlainTextButLink = DogHyperLink,
		UpdateCategory = DogList2,
		DOGLIST = DogList2,
		NonBindableHtml = DogImageEmpty,
		Title = DogOther,
		Caption = DogOther,
		PlainText = DogOther,
		CKeditor = DogOther,

		// The Menu-Based Categorization template's names.
		Single = Css,
		WebAnchorHRef = MenuLinkCreation,
		WebDivInnerText = HtmlText,
		WebAnchorInnerText = DogBkGround,
		WebDivInnerHtml = DogOther,
		WebDivCssClass = DogImageHeadings,
		WebImageSrc = DogImages,
		ElementTypeFive = DogImages,
		ElementTypeSeven = DogFamilies,
		ElementTypeEight = DogAncestors,
		ElementTypeSeventeen = DogHyperLink,
		ElementTypeTentwoFour = CustomId,
		IData = DogList,
		ElementTypeSix = DogList2,
		ElementTypeTwelve = DogList2,
		HtmlNormalText = DogList2,
		List = DogList2,
		WebListInnerHtml = DogList2,
		ElementTypeOne = DogOther,
		ElementTypeTwo = DogOther,
		ElementTypeTwenty = DogOther,
		Data = DogOther,
		Description = DogOther
	}
}
