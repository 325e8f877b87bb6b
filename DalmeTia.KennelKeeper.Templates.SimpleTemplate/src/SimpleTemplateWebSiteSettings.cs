/*
 * Holds the Simple template's page settings as bindable field objects: fourteen text styles, each
 * a font, a colour and a size, plus two alignments, two page colours and six on/off flags. The
 * constructor builds every field through the base class's CreateDatabaseBindableField, passing a
 * value of the field's own type and a name string. The get-only properties then hand those same
 * field objects to callers. The class keeps no other state and runs no logic after construction,
 * so settings are read and changed through the returned objects. A new setting needs a field, a
 * constructor call and a property, kept in the same order.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    /// <summary>
    /// The Simple template's style settings (fonts, colours, sizes, alignments) and the dog data
    /// its pages show; one row, created with the template's default data.
    /// </summary>
    public class SimpleTemplateWebSiteSettings : TemplateWebSiteSettings<SimpleTemplateWebSiteSettings>
    {
        /// <summary>
        /// The text styles come as fourteen groups of three fields, always ordered font, colour,
        /// size and sharing one name prefix, in alphabetical order from bodyText to title. The
        /// constructor and the property list repeat exactly this order, so a group that is missing
        /// a member or has one out of place stands out when the three lists are compared.
        /// </summary>
        private DatabaseBindableField<Font> _bodyTextFont;
        private DatabaseBindableField<Color> _bodyTextFontColor;
        private DatabaseBindableField<int> _bodyTextFontSize;
        private DatabaseBindableField<Font> _dogListFont;
        private DatabaseBindableField<Color> _dogListFontColor;
        private DatabaseBindableField<int> _dogListFontSize;
        private DatabaseBindableField<Font> _dogMenuFont;
        private DatabaseBindableField<Color> _dogMenuFontColor;
        private DatabaseBindableField<int> _dogMenuFontSize;
        private DatabaseBindableField<Font> _dogTitleFont;
        private DatabaseBindableField<Color> _dogTitleFontColor;
        private DatabaseBindableField<int> _dogTitleFontSize;
        private DatabaseBindableField<Font> _frontPageLinkTextFont;
        private DatabaseBindableField<Color> _frontPageLinkTextFontColor;
        private DatabaseBindableField<int> _frontPageLinkTextFontSize;
        private DatabaseBindableField<Font> _frontPageTextFont;
        private DatabaseBindableField<Color> _frontPageTextFontColor;
        private DatabaseBindableField<int> _frontPageTextFontSize;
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
        private DatabaseBindableField<Font> _linkInDogFont;
        private DatabaseBindableField<Color> _linkInDogFontColor;
        private DatabaseBindableField<int> _linkInDogFontSize;
        private DatabaseBindableField<Font> _menuFont;
        private DatabaseBindableField<Color> _menuFontColor;
        private DatabaseBindableField<int> _menuFontSize;
        private DatabaseBindableField<Font> _pedigreePageLinkTextFont;
        private DatabaseBindableField<Color> _pedigreePageLinkTextFontColor;
        private DatabaseBindableField<int> _pedigreePageLinkTextFontSize;
        private DatabaseBindableField<Font> _titleFont;
        private DatabaseBindableField<Color> _titleFontColor;
        private DatabaseBindableField<int> _titleFontSize;
        /// <summary>
        /// Alignment is used by just these two fields. Unlike the Font and Color fields, which are
        /// given a Default member, both are created with Alignment.Center.
        /// </summary>
        private DatabaseBindableField<Alignment> _menuAlignment;
        private DatabaseBindableField<Alignment> _titleAlignment;
        /// <summary>
        /// These two colours belong to no text group. They have the same Color type and the same
        /// Color.Default first value as the fourteen *FontColor fields, but no font or size beside
        /// them.
        /// </summary>
        private DatabaseBindableField<Color> _backgroundColor;
        private DatabaseBindableField<Color> _borderColor;
        /// <summary>
        /// Six on/off flags, each created with true in the constructor. Nothing else in this class
        /// sets them.
        /// </summary>
        private DatabaseBindableField<bool> _showBreeders;
        private DatabaseBindableField<bool> _showDob;
        private DatabaseBindableField<bool> _showDod;
        private DatabaseBindableField<bool> _showOffspring;
        private DatabaseBindableField<bool> _showOwners;
        private DatabaseBindableField<bool> _showParents;

        /// <summary>
        /// Each field is assigned here and nowhere else in the class, once per instance, by one
        /// call for each of the 52 fields. Every call names its type argument, a first value of
        /// that type and a string. In every case the string equals the name of the public property
        /// that exposes the field.
        /// </summary>
        public SimpleTemplateWebSiteSettings()
        {
            // The string repeats the property name letter for letter, here BodyTextFont. Nothing
            // in this class compares the two, so a rename of either has to be carried to the other
            // by hand. A copied line left with its old string would give two fields the same name.
            _bodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "BodyTextFont");
            _bodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "BodyTextFontColor");
            // Each of the fourteen *FontSize fields is created with the same int, 100. This class
            // attaches no unit or range to it and checks no value, so zero, negative or very large
            // sizes are not refused here.
            _bodyTextFontSize = CreateDatabaseBindableField<int>(100, "BodyTextFontSize");
            _dogListFont = CreateDatabaseBindableField<Font>(Font.Default, "DogListFont");
            _dogListFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogListFontColor");
            _dogListFontSize = CreateDatabaseBindableField<int>(100, "DogListFontSize");
            _dogMenuFont = CreateDatabaseBindableField<Font>(Font.Default, "DogMenuFont");
            _dogMenuFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogMenuFontColor");
            _dogMenuFontSize = CreateDatabaseBindableField<int>(100, "DogMenuFontSize");
            _dogTitleFont = CreateDatabaseBindableField<Font>(Font.Default, "DogTitleFont");
            _dogTitleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "DogTitleFontColor");
            _dogTitleFontSize = CreateDatabaseBindableField<int>(100, "DogTitleFontSize");
            _frontPageLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageLinkTextFont");
            _frontPageLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageLinkTextFontColor");
            _frontPageLinkTextFontSize = CreateDatabaseBindableField<int>(100, "FrontPageLinkTextFontSize");
            _frontPageTextFont = CreateDatabaseBindableField<Font>(Font.Default, "FrontPageTextFont");
            _frontPageTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "FrontPageTextFontColor");
            _frontPageTextFontSize = CreateDatabaseBindableField<int>(100, "FrontPageTextFontSize");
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
            _linkInDogFont = CreateDatabaseBindableField<Font>(Font.Default, "LinkInDogFont");
            _linkInDogFontColor = CreateDatabaseBindableField<Color>(Color.Default, "LinkInDogFontColor");
            _linkInDogFontSize = CreateDatabaseBindableField<int>(100, "LinkInDogFontSize");
            _menuFont = CreateDatabaseBindableField<Font>(Font.Default, "MenuFont");
            _menuFontColor = CreateDatabaseBindableField<Color>(Color.Default, "MenuFontColor");
            _menuFontSize = CreateDatabaseBindableField<int>(100, "MenuFontSize");
            _pedigreePageLinkTextFont = CreateDatabaseBindableField<Font>(Font.Default, "PedigreePageLinkTextFont");
            _pedigreePageLinkTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "PedigreePageLinkTextFontColor");
            _pedigreePageLinkTextFontSize = CreateDatabaseBindableField<int>(100, "PedigreePageLinkTextFontSize");
            _titleFont = CreateDatabaseBindableField<Font>(Font.Default, "TitleFont");
            _titleFontColor = CreateDatabaseBindableField<Color>(Color.Default, "TitleFontColor");
            _titleFontSize = CreateDatabaseBindableField<int>(100, "TitleFontSize");
            // These are the only two calls that pass a named enum member other than Default.
            // Changing the alignment a new instance starts with means changing only these two
            // arguments.
            _menuAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Center, "MenuAlignment");
            _titleAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Center, "TitleAlignment");
            _backgroundColor = CreateDatabaseBindableField<Color>(Color.Default, "BackgroundColor");
            _borderColor = CreateDatabaseBindableField<Color>(Color.Default, "BorderColor");
            // The six flags are created in the same order in which their fields are declared and
            // their properties are listed.
            _showBreeders = CreateDatabaseBindableField<bool>(true, "ShowBreeders");
            _showDob = CreateDatabaseBindableField<bool>(true, "ShowDob");
            _showDod = CreateDatabaseBindableField<bool>(true, "ShowDod");
            _showOffspring = CreateDatabaseBindableField<bool>(true, "ShowOffspring");
            _showOwners = CreateDatabaseBindableField<bool>(true, "ShowOwners");
            _showParents = CreateDatabaseBindableField<bool>(true, "ShowParents");
        }

        /// <summary>
        /// Every property has only a get accessor, which returns its field as the
        /// Binding.BindableField&lt;T&gt; type. Callers cannot replace a field object, and they see
        /// it only through that type, not as the DatabaseBindableField it was created as. Reading
        /// or changing a setting's value goes through the returned object.
        /// </summary>
        public Binding.BindableField<Font> BodyTextFont
        {
            get { return _bodyTextFont; }
        }

        public Binding.BindableField<Color> BodyTextFontColor
        {
            get { return _bodyTextFontColor; }
        }

        /// <summary>
        /// The size properties hand out the int field object itself, not a copied number. A caller
        /// that keeps the object keeps hold of the same field this instance owns.
        /// </summary>
        public Binding.BindableField<int> BodyTextFontSize
        {
            get { return _bodyTextFontSize; }
        }

        public Binding.BindableField<Font> DogListFont
        {
            get { return _dogListFont; }
        }

        public Binding.BindableField<Color> DogListFontColor
        {
            get { return _dogListFontColor; }
        }

        public Binding.BindableField<int> DogListFontSize
        {
            get { return _dogListFontSize; }
        }

        public Binding.BindableField<Font> DogMenuFont
        {
            get { return _dogMenuFont; }
        }

        public Binding.BindableField<Color> DogMenuFontColor
        {
            get { return _dogMenuFontColor; }
        }

        public Binding.BindableField<int> DogMenuFontSize
        {
            get { return _dogMenuFontSize; }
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

        public Binding.BindableField<Font> FrontPageTextFont
        {
            get { return _frontPageTextFont; }
        }

        public Binding.BindableField<Color> FrontPageTextFontColor
        {
            get { return _frontPageTextFontColor; }
        }

        public Binding.BindableField<int> FrontPageTextFontSize
        {
            get { return _frontPageTextFontSize; }
        }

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

        public Binding.BindableField<Font> LinkInDogFont
        {
            get { return _linkInDogFont; }
        }

        public Binding.BindableField<Color> LinkInDogFontColor
        {
            get { return _linkInDogFontColor; }
        }

        public Binding.BindableField<int> LinkInDogFontSize
        {
            get { return _linkInDogFontSize; }
        }

        /// <summary>
        /// MenuFont and DogMenuFont belong to two different groups with two different name strings;
        /// only the prefix tells which of the two a property returns.
        /// </summary>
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

        public Binding.BindableField<Alignment> MenuAlignment
        {
            get { return _menuAlignment; }
        }

        public Binding.BindableField<Alignment> TitleAlignment
        {
            get { return _titleAlignment; }
        }

        /// <summary>
        /// BackgroundColor and BorderColor return fields created with Color.Default, the same first
        /// value as every *FontColor field, yet they are not tied to any font or size.
        /// </summary>
        public Binding.BindableField<Color> BackgroundColor
        {
            get { return _backgroundColor; }
        }

        public Binding.BindableField<Color> BorderColor
        {
            get { return _borderColor; }
        }

        /// <summary>
        /// The Show* properties expose the six flags. Each returns a bool field object, so whether
        /// a part of a page is shown is read or changed through that object, not through this
        /// class.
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
