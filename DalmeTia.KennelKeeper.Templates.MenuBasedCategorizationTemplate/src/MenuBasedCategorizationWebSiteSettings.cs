/*
 * Holds the template's style settings as database-bound fields. The constructor creates each field
 * once, with a default value and a name. A read-only property then hands each field out, typed as
 * the base BindableField. Wizard steps, such as the category page font step and the menu alignment
 * step, take these properties and bind to them. Most kinds of text have a font, colour and size
 * triple; the rest are the background colour, two alignments and six show flags. The class passes
 * itself as the type argument of its base class.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// The template's style settings: a font, colour and size for each kind of text on the site,
	/// the title and menu alignment, the background colour and which dog details are shown.
	/// </summary>
	public class MenuBasedCategorizationWebSiteSettings : TemplateWebSiteSettings<MenuBasedCategorizationWebSiteSettings>
	{
		/// <summary>
		/// The fields, their assignments in the constructor and their properties all run in the
		/// same alphabetical order. A new setting is easiest to check in all three places if it
		/// keeps that order. A field left out of the constructor stays null, and its property then
		/// returns null.
		/// </summary>
		private DatabaseBindableField<Color> _backgroundColor;
		/// <summary>
		/// Each kind of text has three fields: a Font, a Color and an int size. This triple and
		/// most of the others name them ...Font, ...FontColor and ...FontSize.
		/// </summary>
		private DatabaseBindableField<Font> _bodyTextFont;
		private DatabaseBindableField<Color> _bodyTextFontColor;
		private DatabaseBindableField<int> _bodyTextFontSize;
		/// <summary>
		/// The category dog list, category link, category title and sidebar list triples name their
		/// colour and size ...Color and ...Size, without Font. A search for FontColor or FontSize
		/// will not find them.
		/// </summary>
		private DatabaseBindableField<Color> _categoryDogListColor;
		private DatabaseBindableField<Font> _categoryDogListFont;
		private DatabaseBindableField<int> _categoryDogListSize;
		private DatabaseBindableField<Color> _categoryLinkColor;
		private DatabaseBindableField<Font> _categoryLinkFont;
		private DatabaseBindableField<int> _categoryLinkSize;
		/// <summary>
		/// The category page font step reads this triple through its Font, FontColor and FontSize
		/// overrides. A rename here must be matched in that step.
		/// </summary>
		private DatabaseBindableField<Font> _categoryPageBodyTextFont;
		private DatabaseBindableField<Color> _categoryPageBodyTextFontColor;
		private DatabaseBindableField<int> _categoryPageBodyTextFontSize;
		private DatabaseBindableField<Color> _categoryTitleColor;
		private DatabaseBindableField<Font> _categoryTitleFont;
		private DatabaseBindableField<int> _categoryTitleSize;
		/// <summary>
		/// The dog link and dog title triples are separate fields, so a setting given to one leaves
		/// the other as it is.
		/// </summary>
		private DatabaseBindableField<Font> _dogLinkFont;
		private DatabaseBindableField<Color> _dogLinkFontColor;
		private DatabaseBindableField<int> _dogLinkFontSize;
		private DatabaseBindableField<Font> _dogTitleFont;
		private DatabaseBindableField<Color> _dogTitleFontColor;
		private DatabaseBindableField<int> _dogTitleFontSize;
		/// <summary>
		/// The front page has its own body text and dog link triples. They are apart from the
		/// general body text and dog link triples.
		/// </summary>
		private DatabaseBindableField<Font> _frontPageBodyTextFont;
		private DatabaseBindableField<Color> _frontPageBodyTextFontColor;
		private DatabaseBindableField<int> _frontPageBodyTextFontSize;
		private DatabaseBindableField<Font> _frontPageDogLinkFont;
		private DatabaseBindableField<Color> _frontPageDogLinkFontColor;
		private DatabaseBindableField<int> _frontPageDogLinkFontSize;
		/// <summary>
		/// The journal has four triples of its own: date, entry, link and title.
		/// </summary>
		private DatabaseBindableField<Font> _journalDateFont;
		private DatabaseBindableField<Color> _journalDateFontColor;
		private DatabaseBindableField<int> _journalDateFontSize;
		private DatabaseBindableField<Font> _journalEntryFont;
		private DatabaseBindableField<Color> _journalEntryFontColor;
		private DatabaseBindableField<int> _journalEntryFontSize;
		private DatabaseBindableField<Font> _journalLinkFont;
		private DatabaseBindableField<Color> _journalLinkFontColor;
		private DatabaseBindableField<int> _journalLinkFontSize;
		private DatabaseBindableField<Font> _journalTitleFont;
		private DatabaseBindableField<Color> _journalTitleFontColor;
		private DatabaseBindableField<int> _journalTitleFontSize;
		/// <summary>
		/// The menu alignment step binds to this field. Its default in the constructor is not the
		/// same as the title alignment's.
		/// </summary>
		private DatabaseBindableField<Alignment> _menuAlignment;
		private DatabaseBindableField<Font> _menuFont;
		private DatabaseBindableField<Color> _menuFontColor;
		private DatabaseBindableField<int> _menuFontSize;
		/// <summary>
		/// The pedigree page has its own dog link triple, apart from the dog link and front page
		/// dog link triples.
		/// </summary>
		private DatabaseBindableField<Font> _pedigreePageDogLinkFont;
		private DatabaseBindableField<Color> _pedigreePageDogLinkFontColor;
		private DatabaseBindableField<int> _pedigreePageDogLinkFontSize;
		/// <summary>
		/// Six bool flags that choose which dog details are shown. The constructor starts all of
		/// them as true.
		/// </summary>
		private DatabaseBindableField<bool> _showBreeders;
		private DatabaseBindableField<bool> _showDob;
		private DatabaseBindableField<bool> _showDod;
		private DatabaseBindableField<bool> _showOffspring;
		private DatabaseBindableField<bool> _showOwners;
		private DatabaseBindableField<bool> _showParents;
		/// <summary>
		/// Two sidebar triples: one named with Font, and a list triple named without it.
		/// </summary>
		private DatabaseBindableField<Font> _sidebarFont;
		private DatabaseBindableField<Color> _sidebarFontColor;
		private DatabaseBindableField<int> _sidebarFontSize;
		private DatabaseBindableField<Color> _sidebarListColor;
		private DatabaseBindableField<Font> _sidebarListFont;
		private DatabaseBindableField<int> _sidebarListSize;
		/// <summary>
		/// The title alignment uses the same Alignment type as the menu alignment, but its default
		/// is different.
		/// </summary>
		private DatabaseBindableField<Alignment> _titleAlignment;
		private DatabaseBindableField<Font> _titleFont;
		private DatabaseBindableField<Color> _titleFontColor;
		private DatabaseBindableField<int> _titleFontSize;

		/// <summary>
		/// Each call passes the default value first and the field's name second. Every name is its
		/// property's name without the underscore and with a capital first letter. For example,
		/// _backgroundColor becomes "BackgroundColor". The names stay unique as long as the
		/// property names do.
		/// </summary>
		public MenuBasedCategorizationWebSiteSettings()
		{
			// Sizes are percentages (the steps offer 50 to 200); each settings page turns one into
			// pixels for its own text.
			_backgroundColor = CreateDatabaseBindableField<Color>(Color.Default, "BackgroundColor");
			// The Font and Color here are the types the font step writes as
			// MenuBasedCategorizationWebSiteSettings.Font and .Color, not the System.Drawing types
			// of the same name. Every font field starts at Font.Default and every colour field at
			// Color.Default.
			_bodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "BodyTextFont");
			_bodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "BodyTextFontColor");
			// Every size field starts at 100, which lies inside the 50 to 200 that the steps
			// offer. A choice of 150 is kept as the plain int 150.
			_bodyTextFontSize = CreateDatabaseBindableField<int>(100, "BodyTextFontSize");
			_categoryDogListColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryDogListColor");
			_categoryDogListFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryDogListFont");
			_categoryDogListSize = CreateDatabaseBindableField<int>(100, "CategoryDogListSize");
			_categoryLinkColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryLinkColor");
			_categoryLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryLinkFont");
			_categoryLinkSize = CreateDatabaseBindableField<int>(100, "CategoryLinkSize");
			_categoryPageBodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryPageBodyTextFont");
			_categoryPageBodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryPageBodyTextFontColor");
			_categoryPageBodyTextFontSize = CreateDatabaseBindableField<int>(100, "CategoryPageBodyTextFontSize");
			_categoryTitleColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryTitleColor");
			_categoryTitleFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryTitleFont");
			_categoryTitleSize = CreateDatabaseBindableField<int>(100, "CategoryTitleSize");
			_dogLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "DogLinkFont");
			_dogLinkFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogLinkFontColor");
			_dogLinkFontSize = CreateDatabaseBindableField<int>(100, "DogLinkFontSize");
			_dogTitleFont = CreateDatabaseBindableField<Font>(Font.Default, "DogTitleFont");
			_dogTitleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogTitleFontColor");
			_dogTitleFontSize = CreateDatabaseBindableField<int>(100, "DogTitleFontSize");
			_frontPageBodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageBodyTextFont");
			_frontPageBodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageBodyTextFontColor");
			_frontPageBodyTextFontSize = CreateDatabaseBindableField<int>(100, "FrontPageBodyTextFontSize");
			_frontPageDogLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageDogLinkFont");
			_frontPageDogLinkFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageDogLinkFontColor");
			_frontPageDogLinkFontSize = CreateDatabaseBindableField<int>(100, "FrontPageDogLinkFontSize");
			_journalDateFont = CreateDatabaseBindableField<Font>(Font.Default, "JournalDateFont");
			_journalDateFontColor = CreateDatabaseBindableField<Color>(Color.Default, "JournalDateFontColor");
			_journalDateFontSize = CreateDatabaseBindableField<int>(100, "JournalDateFontSize");
			_journalEntryFont = CreateDatabaseBindableField<Font>(Font.Default, "JournalEntryFont");
			_journalEntryFontColor = CreateDatabaseBindableField<Color>(Color.Default, "JournalEntryFontColor");
			_journalEntryFontSize = CreateDatabaseBindableField<int>(100, "JournalEntryFontSize");
			_journalLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "JournalLinkFont");
			_journalLinkFontColor = CreateDatabaseBindableField<Color>(Color.Default, "JournalLinkFontColor");
			_journalLinkFontSize = CreateDatabaseBindableField<int>(100, "JournalLinkFontSize");
			_journalTitleFont = CreateDatabaseBindableField<Font>(Font.Default, "JournalTitleFont");
			_journalTitleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "JournalTitleFontColor");
			_journalTitleFontSize = CreateDatabaseBindableField<int>(100, "JournalTitleFontSize");
			// The menu starts centred.
			_menuAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Center, "MenuAlignment");
			_menuFont = CreateDatabaseBindableField<Font>(Font.Default, "MenuFont");
			_menuFontColor = CreateDatabaseBindableField<Color>(Color.Default, "MenuFontColor");
			_menuFontSize = CreateDatabaseBindableField<int>(100, "MenuFontSize");
			_pedigreePageDogLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "PedigreePageDogLinkFont");
			_pedigreePageDogLinkFontColor = CreateDatabaseBindableField<Color>(Color.Default, "PedigreePageDogLinkFontColor");
			_pedigreePageDogLinkFontSize = CreateDatabaseBindableField<int>(100, "PedigreePageDogLinkFontSize");
			// The six flags from ShowBreeders to ShowParents all start true. Every detail they
			// name shows on a new site until one is turned off.
			_showBreeders = CreateDatabaseBindableField<bool>(true, "ShowBreeders");
			_showDob = CreateDatabaseBindableField<bool>(true, "ShowDob");
			_showDod = CreateDatabaseBindableField<bool>(true, "ShowDod");
			_showOffspring = CreateDatabaseBindableField<bool>(true, "ShowOffspring");
			_showOwners = CreateDatabaseBindableField<bool>(true, "ShowOwners");
			_showParents = CreateDatabaseBindableField<bool>(true, "ShowParents");
			_sidebarFont = CreateDatabaseBindableField<Font>(Font.Default, "SidebarFont");
			_sidebarFontColor = CreateDatabaseBindableField<Color>(Color.Default, "SidebarFontColor");
			_sidebarFontSize = CreateDatabaseBindableField<int>(100, "SidebarFontSize");
			_sidebarListColor = CreateDatabaseBindableField<Color>(Color.Default, "SidebarListColor");
			_sidebarListFont = CreateDatabaseBindableField<Font>(Font.Default, "SidebarListFont");
			_sidebarListSize = CreateDatabaseBindableField<int>(100, "SidebarListSize");
			// The title starts left-aligned, unlike the menu above it.
			_titleAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Left, "TitleAlignment");
			_titleFont = CreateDatabaseBindableField<Font>(Font.Default, "TitleFont");
			_titleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "TitleFontColor");
			_titleFontSize = CreateDatabaseBindableField<int>(100, "TitleFontSize");
		}

		/// <summary>
		/// Each property returns the field made in the constructor, typed as its base
		/// BindableField. There is no setter, so callers cannot swap the field. Every read returns
		/// the same object, so a step and a page that read one property share that field.
		/// </summary>
		public Binding.BindableField<Color> BackgroundColor
		{
			get { return _backgroundColor; }
		}

		/// <summary>
		/// The general body text triple. The front page and the category page each have their own
		/// body text triple as well.
		/// </summary>
		public Binding.BindableField<Font> BodyTextFont
		{
			get { return _bodyTextFont; }
		}

		public Binding.BindableField<Color> BodyTextFontColor
		{
			get { return _bodyTextFontColor; }
		}

		public Binding.BindableField<int> BodyTextFontSize
		{
			get { return _bodyTextFontSize; }
		}

		public Binding.BindableField<Color> CategoryDogListColor
		{
			get { return _categoryDogListColor; }
		}

		public Binding.BindableField<Font> CategoryDogListFont
		{
			get { return _categoryDogListFont; }
		}

		public Binding.BindableField<int> CategoryDogListSize
		{
			get { return _categoryDogListSize; }
		}

		public Binding.BindableField<Color> CategoryLinkColor
		{
			get { return _categoryLinkColor; }
		}

		public Binding.BindableField<Font> CategoryLinkFont
		{
			get { return _categoryLinkFont; }
		}

		public Binding.BindableField<int> CategoryLinkSize
		{
			get { return _categoryLinkSize; }
		}

		/// <summary>
		/// The category page font step returns this field as its Font override.
		/// </summary>
		public Binding.BindableField<Font> CategoryPageBodyTextFont
		{
			get { return _categoryPageBodyTextFont; }
		}

		/// <summary>
		/// The category page font step returns this field as its FontColor override.
		/// </summary>
		public Binding.BindableField<Color> CategoryPageBodyTextFontColor
		{
			get { return _categoryPageBodyTextFontColor; }
		}

		/// <summary>
		/// The category page font step returns this field as its FontSize override. This is a size
		/// from 50 to 200 like the others, not a point size.
		/// </summary>
		public Binding.BindableField<int> CategoryPageBodyTextFontSize
		{
			get { return _categoryPageBodyTextFontSize; }
		}

		public Binding.BindableField<Color> CategoryTitleColor
		{
			get { return _categoryTitleColor; }
		}

		public Binding.BindableField<Font> CategoryTitleFont
		{
			get { return _categoryTitleFont; }
		}

		public Binding.BindableField<int> CategoryTitleSize
		{
			get { return _categoryTitleSize; }
		}

		/// <summary>
		/// The dog link triple, apart from the front page and pedigree page dog link triples below.
		/// </summary>
		public Binding.BindableField<Font> DogLinkFont
		{
			get { return _dogLinkFont; }
		}

		public Binding.BindableField<Color> DogLinkFontColor
		{
			get { return _dogLinkFontColor; }
		}

		public Binding.BindableField<int> DogLinkFontSize
		{
			get { return _dogLinkFontSize; }
		}

		public Binding.BindableField<Font> DogTitleFont
		{
			get { return _dogTitleFont; }
		}

		public Binding.BindableField<Color> DogTitleFontColor
		{
			get { return _dogTitleFontColor; }
		}

		public Binding.BindableField<int> DogTitleFontSize
		{
			get { return _dogTitleFontSize; }
		}

		public Binding.BindableField<Font> FrontPageBodyTextFont
		{
			get { return _frontPageBodyTextFont; }
		}

		public Binding.BindableField<Color> FrontPageBodyTextFontColor
		{
			get { return _frontPageBodyTextFontColor; }
		}

		public Binding.BindableField<int> FrontPageBodyTextFontSize
		{
			get { return _frontPageBodyTextFontSize; }
		}

		public Binding.BindableField<Font> FrontPageDogLinkFont
		{
			get { return _frontPageDogLinkFont; }
		}

		public Binding.BindableField<Color> FrontPageDogLinkFontColor
		{
			get { return _frontPageDogLinkFontColor; }
		}

		public Binding.BindableField<int> FrontPageDogLinkFontSize
		{
			get { return _frontPageDogLinkFontSize; }
		}

		/// <summary>
		/// The first of the four journal triples, each named with Font.
		/// </summary>
		public Binding.BindableField<Font> JournalDateFont
		{
			get { return _journalDateFont; }
		}

		public Binding.BindableField<Color> JournalDateFontColor
		{
			get { return _journalDateFontColor; }
		}

		public Binding.BindableField<int> JournalDateFontSize
		{
			get { return _journalDateFontSize; }
		}

		public Binding.BindableField<Font> JournalEntryFont
		{
			get { return _journalEntryFont; }
		}

		public Binding.BindableField<Color> JournalEntryFontColor
		{
			get { return _journalEntryFontColor; }
		}

		public Binding.BindableField<int> JournalEntryFontSize
		{
			get { return _journalEntryFontSize; }
		}

		public Binding.BindableField<Font> JournalLinkFont
		{
			get { return _journalLinkFont; }
		}

		public Binding.BindableField<Color> JournalLinkFontColor
		{
			get { return _journalLinkFontColor; }
		}

		public Binding.BindableField<int> JournalLinkFontSize
		{
			get { return _journalLinkFontSize; }
		}

		public Binding.BindableField<Font> JournalTitleFont
		{
			get { return _journalTitleFont; }
		}

		public Binding.BindableField<Color> JournalTitleFontColor
		{
			get { return _journalTitleFontColor; }
		}

		public Binding.BindableField<int> JournalTitleFontSize
		{
			get { return _journalTitleFontSize; }
		}

		/// <summary>
		/// The menu alignment step returns this field as its Alignment override, so that step reads
		/// and writes this field directly.
		/// </summary>
		public Binding.BindableField<Alignment> MenuAlignment
		{
			get { return _menuAlignment; }
		}

		public Binding.BindableField<Font> MenuFont
		{
			get { return _menuFont; }
		}

		public Binding.BindableField<Color> MenuFontColor
		{
			get { return _menuFontColor; }
		}

		public Binding.BindableField<int> MenuFontSize
		{
			get { return _menuFontSize; }
		}

		public Binding.BindableField<Font> PedigreePageDogLinkFont
		{
			get { return _pedigreePageDogLinkFont; }
		}

		public Binding.BindableField<Color> PedigreePageDogLinkFontColor
		{
			get { return _pedigreePageDogLinkFontColor; }
		}

		public Binding.BindableField<int> PedigreePageDogLinkFontSize
		{
			get { return _pedigreePageDogLinkFontSize; }
		}

		/// <summary>
		/// The properties for the six show flags follow in alphabetical order, each returning its
		/// bool field.
		/// </summary>
		public Binding.BindableField<bool> ShowBreeders
		{
			get { return _showBreeders; }
		}

		public Binding.BindableField<bool> ShowDob
		{
			get { return _showDob; }
		}

		public Binding.BindableField<bool> ShowDod
		{
			get { return _showDod; }
		}

		public Binding.BindableField<bool> ShowOffspring
		{
			get { return _showOffspring; }
		}

		public Binding.BindableField<bool> ShowOwners
		{
			get { return _showOwners; }
		}

		public Binding.BindableField<bool> ShowParents
		{
			get { return _showParents; }
		}

		public Binding.BindableField<Font> SidebarFont
		{
			get { return _sidebarFont; }
		}

		public Binding.BindableField<Color> SidebarFontColor
		{
			get { return _sidebarFontColor; }
		}

		public Binding.BindableField<int> SidebarFontSize
		{
			get { return _sidebarFontSize; }
		}

		/// <summary>
		/// The sidebar list triple, named without Font like the category triples.
		/// </summary>
		public Binding.BindableField<Color> SidebarListColor
		{
			get { return _sidebarListColor; }
		}

		public Binding.BindableField<Font> SidebarListFont
		{
			get { return _sidebarListFont; }
		}

		public Binding.BindableField<int> SidebarListSize
		{
			get { return _sidebarListSize; }
		}

		/// <summary>
		/// The same Alignment type as MenuAlignment, but a separate field with a different default.
		/// </summary>
		public Binding.BindableField<Alignment> TitleAlignment
		{
			get { return _titleAlignment; }
		}

		public Binding.BindableField<Font> TitleFont
		{
			get { return _titleFont; }
		}

		public Binding.BindableField<Color> TitleFontColor
		{
			get { return _titleFontColor; }
		}

		/// <summary>
		/// The last property. It follows the same alphabetical order as its field and its
		/// constructor line.
		/// </summary>
		public Binding.BindableField<int> TitleFontSize
		{
			get { return _titleFontSize; }
		}
	}
}
