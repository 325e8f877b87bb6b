/*
 * Holds the categorized template's style settings as database-bound fields, one per setting, and
 * exposes each one through a getter-only property typed as Binding.BindableField. The constructor
 * creates every field through the base class's CreateDatabaseBindableField, passing a starting
 * value and a name string. The properties only return those fields, so a caller reading a property
 * after construction always gets a field that already exists. Sixteen kinds of text each get three
 * settings: font, colour and size. After them come two alignments and six show flags, all of which
 * start on.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// The template's website style: fonts, colours and sizes of each kind of text, the menu and
    /// title alignment, the background colour and which dog details the dog pages show. Default
    /// font and colour values keep the stylesheet's own; sizes are percentages.
    /// </summary>
    public class CategorizedTemplateWebSiteSettings : TemplateWebSiteSettings<CategorizedTemplateWebSiteSettings>
    {
        /// <summary>
        /// The background colour stands alone. From here on, each kind of text has three fields
        /// typed Font, Color and int, always in that order.
        /// </summary>
        private DatabaseBindableField<Color> _backgroundColor;
        private DatabaseBindableField<Font> _bodyTextFont;
        private DatabaseBindableField<Color> _bodyTextFontColor;
        private DatabaseBindableField<int> _bodyTextFontSize;
        /// <summary>
        /// Category page body text has its own group, separate from the general body text above, so
        /// the two can be set to different values.
        /// </summary>
        private DatabaseBindableField<Font> _categoryPageBodyTextFont;
        private DatabaseBindableField<Color> _categoryPageBodyTextFontColor;
        private DatabaseBindableField<int> _categoryPageBodyTextFontSize;
        private DatabaseBindableField<Font> _dogTitleFont;
        private DatabaseBindableField<Color> _dogTitleFontColor;
        private DatabaseBindableField<int> _dogTitleFontSize;
        /// <summary>
        /// Front page body text and front page links each have their own groups, apart from the
        /// general body and link text groups.
        /// </summary>
        private DatabaseBindableField<Font> _frontPageBodyTextFont;
        private DatabaseBindableField<Color> _frontPageBodyTextFontColor;
        private DatabaseBindableField<int> _frontPageBodyTextFontSize;
        private DatabaseBindableField<Font> _frontPageLinkTextFont;
        private DatabaseBindableField<Color> _frontPageLinkTextFontColor;
        private DatabaseBindableField<int> _frontPageLinkTextFontSize;
        /// <summary>
        /// Four journal groups follow (date, entry, link and title), each with its own font, colour
        /// and size.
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
        /// The general link text group sits apart from the front page, journal, dog list, pedigree
        /// and category link groups. Each of those has its own three fields.
        /// </summary>
        private DatabaseBindableField<Font> _linkTextFont;
        private DatabaseBindableField<Color> _linkTextFontColor;
        private DatabaseBindableField<int> _linkTextFontSize;
        private DatabaseBindableField<Font> _menuFont;
        private DatabaseBindableField<Color> _menuFontColor;
        private DatabaseBindableField<int> _menuFontSize;
        /// <summary>
        /// Non-selected and selected dog list links each get a full group, so the two can be styled
        /// differently. The selected group is further down, at _selectedDogListLinkTextFont.
        /// </summary>
        private DatabaseBindableField<Font> _nonSelectedDogListLinkTextFont;
        private DatabaseBindableField<Color> _nonSelectedDogListLinkTextFontColor;
        private DatabaseBindableField<int> _nonSelectedDogListLinkTextFontSize;
        private DatabaseBindableField<Font> _pedigreePageLinkTextFont;
        private DatabaseBindableField<Color> _pedigreePageLinkTextFontColor;
        private DatabaseBindableField<int> _pedigreePageLinkTextFontSize;
        private DatabaseBindableField<Font> _selectedDogListLinkTextFont;
        private DatabaseBindableField<Color> _selectedDogListLinkTextFontColor;
        private DatabaseBindableField<int> _selectedDogListLinkTextFontSize;
        /// <summary>
        /// From _backgroundColor through this title group, the groups are in alphabetical order by
        /// name.
        /// </summary>
        private DatabaseBindableField<Font> _titleFont;
        private DatabaseBindableField<Color> _titleFontColor;
        private DatabaseBindableField<int> _titleFontSize;
        /// <summary>
        /// The category link group comes after the title group, outside the alphabetical order of
        /// the groups above.
        /// </summary>
        private DatabaseBindableField<Font> _categoryLinkFont;
        private DatabaseBindableField<Color> _categoryLinkColor;
        private DatabaseBindableField<int> _categoryLinkSize;
        /// <summary>
        /// Only the menu and the title have an alignment setting; both are values of the Alignment
        /// enumeration.
        /// </summary>
        private DatabaseBindableField<Alignment> _menuAlignment;
        private DatabaseBindableField<Alignment> _titleAlignment;
        /// <summary>
        /// Six show flags, one per dog detail, each a bool. They are listed in alphabetical order,
        /// which differs from the row order of the check boxes on the wizard page.
        /// </summary>
        private DatabaseBindableField<bool> _showBreeders;
        private DatabaseBindableField<bool> _showDob;
        private DatabaseBindableField<bool> _showDod;
        private DatabaseBindableField<bool> _showOffspring;
        private DatabaseBindableField<bool> _showOwners;
        private DatabaseBindableField<bool> _showParents;

        /// <summary>
        /// Every field is assigned here and nowhere else, since all of them are private. Each
        /// property therefore always returns the field made by this constructor.
        /// </summary>
        public CategorizedTemplateWebSiteSettings()
        {
            // Each call passes the starting value first and a name string second. The name strings
            // are written out by hand and match the property names exactly, so renaming a property
            // leaves its string unchanged. Every string in this constructor is distinct.
            _backgroundColor = CreateDatabaseBindableField<Color>(Color.Default, "BackgroundColor");
            _bodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "BodyTextFont");
            _bodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "BodyTextFontColor");
            // Sizes start at 100 on the percentage scale. A size of 100 leaves text at its base
            // size, 150 would make it one and a half times as large, and 80 would shrink it to
            // four fifths.
            _bodyTextFontSize = CreateDatabaseBindableField<int>(100, "BodyTextFontSize");
            _categoryPageBodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryPageBodyTextFont");
            _categoryPageBodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryPageBodyTextFontColor");
            _categoryPageBodyTextFontSize = CreateDatabaseBindableField<int>(100, "CategoryPageBodyTextFontSize");
            _dogTitleFont = CreateDatabaseBindableField<Font>(Font.Default, "DogTitleFont");
            _dogTitleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogTitleFontColor");
            _dogTitleFontSize = CreateDatabaseBindableField<int>(100, "DogTitleFontSize");
            _frontPageBodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageBodyTextFont");
            _frontPageBodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageBodyTextFontColor");
            _frontPageBodyTextFontSize = CreateDatabaseBindableField<int>(100, "FrontPageBodyTextFontSize");
            _frontPageLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageLinkTextFont");
            _frontPageLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageLinkTextFontColor");
            _frontPageLinkTextFontSize = CreateDatabaseBindableField<int>(100, "FrontPageLinkTextFontSize");
            // The four journal groups are created in the same order as their field declarations:
            // date, entry, link, title.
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
            _linkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "LinkTextFont");
            _linkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "LinkTextFontColor");
            _linkTextFontSize = CreateDatabaseBindableField<int>(100, "LinkTextFontSize");
            _menuFont = CreateDatabaseBindableField<Font>(Font.Default, "MenuFont");
            _menuFontColor = CreateDatabaseBindableField<Color>(Color.Default, "MenuFontColor");
            _menuFontSize = CreateDatabaseBindableField<int>(100, "MenuFontSize");
            _nonSelectedDogListLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "NonSelectedDogListLinkTextFont");
            _nonSelectedDogListLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "NonSelectedDogListLinkTextFontColor");
            _nonSelectedDogListLinkTextFontSize = CreateDatabaseBindableField<int>(100, "NonSelectedDogListLinkTextFontSize");
            _pedigreePageLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "PedigreePageLinkTextFont");
            _pedigreePageLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "PedigreePageLinkTextFontColor");
            _pedigreePageLinkTextFontSize = CreateDatabaseBindableField<int>(100, "PedigreePageLinkTextFontSize");
            _selectedDogListLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "SelectedDogListLinkTextFont");
            _selectedDogListLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "SelectedDogListLinkTextFontColor");
            _selectedDogListLinkTextFontSize = CreateDatabaseBindableField<int>(100, "SelectedDogListLinkTextFontSize");
            _titleFont = CreateDatabaseBindableField<Font>(Font.Default, "TitleFont");
            _titleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "TitleFontColor");
            _titleFontSize = CreateDatabaseBindableField<int>(100, "TitleFontSize");
            // The category link group's names are CategoryLinkColor and CategoryLinkSize, without
            // the word Font that the other groups' colour and size names carry. The strings still
            // match their property names.
            _categoryLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryLinkFont");
            _categoryLinkColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryLinkColor");
            _categoryLinkSize = CreateDatabaseBindableField<int>(100, "CategoryLinkSize");
            // The two alignments start differently: the menu at Center and the title at Left.
            _menuAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Center, "MenuAlignment");
            _titleAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Left, "TitleAlignment");
            // All six show flags start true, so a new settings object shows every dog detail until
            // a flag is turned off.
            _showBreeders = CreateDatabaseBindableField<bool>(true, "ShowBreeders");
            _showDob = CreateDatabaseBindableField<bool>(true, "ShowDob");
            _showDod = CreateDatabaseBindableField<bool>(true, "ShowDod");
            _showOffspring = CreateDatabaseBindableField<bool>(true, "ShowOffspring");
            _showOwners = CreateDatabaseBindableField<bool>(true, "ShowOwners");
            _showParents = CreateDatabaseBindableField<bool>(true, "ShowParents");
        }

        /// <summary>
        /// Each property has only a getter that returns its private field as Binding.BindableField.
        /// Callers can bind to the setting without depending on the database-bound type, and
        /// without a setter the field object cannot be replaced from outside.
        /// </summary>
        public Binding.BindableField<Color> BackgroundColor
        {
            get { return _backgroundColor; }
        }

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

        /// <summary>
        /// The category page body text properties are declared after the general body text ones,
        /// following the same field order.
        /// </summary>
        public Binding.BindableField<Font> CategoryPageBodyTextFont
        {
            get { return _categoryPageBodyTextFont; }
        }

        public Binding.BindableField<Color> CategoryPageBodyTextFontColor
        {
            get { return _categoryPageBodyTextFontColor; }
        }

        public Binding.BindableField<int> CategoryPageBodyTextFontSize
        {
            get { return _categoryPageBodyTextFontSize; }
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

        public Binding.BindableField<Font> FrontPageLinkTextFont
        {
            get { return _frontPageLinkTextFont; }
        }

        public Binding.BindableField<Color> FrontPageLinkTextFontColor
        {
            get { return _frontPageLinkTextFontColor; }
        }

        public Binding.BindableField<int> FrontPageLinkTextFontSize
        {
            get { return _frontPageLinkTextFontSize; }
        }

        /// <summary>
        /// The journal properties run date, entry, link, title, matching their fields and
        /// constructor calls.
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

        public Binding.BindableField<Font> LinkTextFont
        {
            get { return _linkTextFont; }
        }

        public Binding.BindableField<Color> LinkTextFontColor
        {
            get { return _linkTextFontColor; }
        }

        public Binding.BindableField<int> LinkTextFontSize
        {
            get { return _linkTextFontSize; }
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

        /// <summary>
        /// The non-selected dog list link properties; the selected ones are at
        /// SelectedDogListLinkTextFont below.
        /// </summary>
        public Binding.BindableField<Font> NonSelectedDogListLinkTextFont
        {
            get { return _nonSelectedDogListLinkTextFont; }
        }

        public Binding.BindableField<Color> NonSelectedDogListLinkTextFontColor
        {
            get { return _nonSelectedDogListLinkTextFontColor; }
        }

        public Binding.BindableField<int> NonSelectedDogListLinkTextFontSize
        {
            get { return _nonSelectedDogListLinkTextFontSize; }
        }

        public Binding.BindableField<Font> PedigreePageLinkTextFont
        {
            get { return _pedigreePageLinkTextFont; }
        }

        public Binding.BindableField<Color> PedigreePageLinkTextFontColor
        {
            get { return _pedigreePageLinkTextFontColor; }
        }

        public Binding.BindableField<int> PedigreePageLinkTextFontSize
        {
            get { return _pedigreePageLinkTextFontSize; }
        }

        public Binding.BindableField<Font> SelectedDogListLinkTextFont
        {
            get { return _selectedDogListLinkTextFont; }
        }

        public Binding.BindableField<Color> SelectedDogListLinkTextFontColor
        {
            get { return _selectedDogListLinkTextFontColor; }
        }

        public Binding.BindableField<int> SelectedDogListLinkTextFontSize
        {
            get { return _selectedDogListLinkTextFontSize; }
        }

        public Binding.BindableField<Font> TitleFont
        {
            get { return _titleFont; }
        }

        public Binding.BindableField<Color> TitleFontColor
        {
            get { return _titleFontColor; }
        }

        public Binding.BindableField<int> TitleFontSize
        {
            get { return _titleFontSize; }
        }

        /// <summary>
        /// Like its fields, the category link property group sits after Title rather than in
        /// alphabetical order.
        /// </summary>
        public Binding.BindableField<Font> CategoryLinkFont
        {
            get { return _categoryLinkFont; }
        }

        public Binding.BindableField<Color> CategoryLinkColor
        {
            get { return _categoryLinkColor; }
        }

        public Binding.BindableField<int> CategoryLinkSize
        {
            get { return _categoryLinkSize; }
        }

        /// <summary>
        /// The alignment properties expose Alignment enumeration values; the template's own
        /// settings start the menu at Center and the title at Left.
        /// </summary>
        public Binding.BindableField<Alignment> MenuAlignment
        {
            get { return _menuAlignment; }
        }

        public Binding.BindableField<Alignment> TitleAlignment
        {
            get { return _titleAlignment; }
        }

        /// <summary>
        /// The six show flag properties return bool fields that start true in the constructor.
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
    }
}
