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

		// The Menu-Based Categorization template's names.
		String = Html
	}

	/// <summary>
	/// What a generated file holds: a page, or the stylesheet.
	/// </summary>
	public enum FileStreamType
	{
		Html,
		StyleSheet
	}

	/// <summary>
	/// How a link is wrapped on the page: bare, in a span, or in a strong element.
	/// </summary>
	public enum LinkStyle
	{
		None,
		Normal,
		Strong
	}

	/// <summary>
	/// Whether a change handler is added to an entity or removed from it.
	/// </summary>
	public enum RegistrationType
	{
		Register,
		UnRegister,

		// The Menu-Based Categorization template's names.
		Unregister = UnRegister,
		SubscribeToChange = Register,
		UnSubscribeToChange = UnRegister
	}

	/// <summary>
	/// What a page handler is asked about through QueryInfo.
	/// </summary>
	public enum QueryType
	{
		Picture,
		AnchorId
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
