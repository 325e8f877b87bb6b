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

		// The Categorized template's names.
		HTDocument = Html
	}

	/// <summary>
	/// What a generated file holds: a page, or the stylesheet.
	/// </summary>
	public enum FileStreamType
	{
		Html,
		StyleSheet,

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

		// The Categorized template's names.
		ADD = Register,
		REMOVE = UnRegister
	}

	/// <summary>
	/// What a page handler is asked about through QueryInfo.
	/// </summary>
	public enum QueryType
	{
		Picture,
		AnchorId,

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

		// The Categorized template's names.
		OverwriteExisting = Sentence,
		InsertAtEndOfExisting = Sentence,
		OneMultipleImage = Div,
		WithinParentElement = NumberPaging,
		IMAGELIST = ImageList,
		BORDER = List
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

		// The Categorized template's names.
		WebSiteSettings = Css,
		MENUITEM = MenuLinkCreation,
		TEXT = HtmlText,
		SPAN = DogBkGround,
		HTMLSPAN = DogOther,
		DIV = DogImageHeadings,
		IMG = DogImages,
		Image = DogImages,
		Images = DogImages,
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
		CKeditor = DogOther
	}
}
