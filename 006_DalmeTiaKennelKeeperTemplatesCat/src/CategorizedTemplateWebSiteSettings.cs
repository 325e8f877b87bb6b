using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// The template's website style: fonts, colours and sizes of each kind of text, the menu and
    /// title alignment, the background colour and which dog details the dog pages show. Default
    /// font and colour values keep the stylesheet's own; sizes are percentages.
    /// </summary>
    public class CategorizedTemplateWebSiteSettings : Entity<CategorizedTemplateWebSiteSettings>
    {
        public enum Font
        {
            Default,
            Arial,
            CourierNew,
            Georgia,
            LucidaGrande,
            TimesNewRoman,
            TrebuchetMS,
            Verdana
        }

        /// <summary>
        /// Each named colour has the number of its System.Drawing.KnownColor, as the handlers cast
        /// it there; Default (0) is no known colour.
        /// </summary>
        public enum Color
        {
            Default = 0,
            AliceBlue = (int)System.Drawing.KnownColor.AliceBlue,
            AntiqueWhite = (int)System.Drawing.KnownColor.AntiqueWhite,
            Aqua = (int)System.Drawing.KnownColor.Aqua,
            Aquamarine = (int)System.Drawing.KnownColor.Aquamarine,
            Azure = (int)System.Drawing.KnownColor.Azure,
            Beige = (int)System.Drawing.KnownColor.Beige,
            Bisque = (int)System.Drawing.KnownColor.Bisque,
            Black = (int)System.Drawing.KnownColor.Black,
            BlanchedAlmond = (int)System.Drawing.KnownColor.BlanchedAlmond,
            Blue = (int)System.Drawing.KnownColor.Blue,
            BlueViolet = (int)System.Drawing.KnownColor.BlueViolet,
            Brown = (int)System.Drawing.KnownColor.Brown,
            BurlyWood = (int)System.Drawing.KnownColor.BurlyWood,
            CadetBlue = (int)System.Drawing.KnownColor.CadetBlue,
            Chartreuse = (int)System.Drawing.KnownColor.Chartreuse,
            Chocolate = (int)System.Drawing.KnownColor.Chocolate,
            Coral = (int)System.Drawing.KnownColor.Coral,
            CornflowerBlue = (int)System.Drawing.KnownColor.CornflowerBlue,
            Cornsilk = (int)System.Drawing.KnownColor.Cornsilk,
            Crimson = (int)System.Drawing.KnownColor.Crimson,
            Cyan = (int)System.Drawing.KnownColor.Cyan,
            DarkBlue = (int)System.Drawing.KnownColor.DarkBlue,
            DarkCyan = (int)System.Drawing.KnownColor.DarkCyan,
            DarkGoldenrod = (int)System.Drawing.KnownColor.DarkGoldenrod,
            DarkGray = (int)System.Drawing.KnownColor.DarkGray,
            DarkGreen = (int)System.Drawing.KnownColor.DarkGreen,
            DarkKhaki = (int)System.Drawing.KnownColor.DarkKhaki,
            DarkMagenta = (int)System.Drawing.KnownColor.DarkMagenta,
            DarkOliveGreen = (int)System.Drawing.KnownColor.DarkOliveGreen,
            DarkOrange = (int)System.Drawing.KnownColor.DarkOrange,
            DarkOrchid = (int)System.Drawing.KnownColor.DarkOrchid,
            DarkRed = (int)System.Drawing.KnownColor.DarkRed,
            DarkSalmon = (int)System.Drawing.KnownColor.DarkSalmon,
            DarkSeaGreen = (int)System.Drawing.KnownColor.DarkSeaGreen,
            DarkSlateBlue = (int)System.Drawing.KnownColor.DarkSlateBlue,
            DarkSlateGray = (int)System.Drawing.KnownColor.DarkSlateGray,
            DarkTurquoise = (int)System.Drawing.KnownColor.DarkTurquoise,
            DarkViolet = (int)System.Drawing.KnownColor.DarkViolet,
            DeepPink = (int)System.Drawing.KnownColor.DeepPink,
            DeepSkyBlue = (int)System.Drawing.KnownColor.DeepSkyBlue,
            DimGray = (int)System.Drawing.KnownColor.DimGray,
            DodgerBlue = (int)System.Drawing.KnownColor.DodgerBlue,
            Firebrick = (int)System.Drawing.KnownColor.Firebrick,
            FloralWhite = (int)System.Drawing.KnownColor.FloralWhite,
            ForestGreen = (int)System.Drawing.KnownColor.ForestGreen,
            Fuchsia = (int)System.Drawing.KnownColor.Fuchsia,
            Gainsboro = (int)System.Drawing.KnownColor.Gainsboro,
            GhostWhite = (int)System.Drawing.KnownColor.GhostWhite,
            Gold = (int)System.Drawing.KnownColor.Gold,
            Goldenrod = (int)System.Drawing.KnownColor.Goldenrod,
            Gray = (int)System.Drawing.KnownColor.Gray,
            Green = (int)System.Drawing.KnownColor.Green,
            GreenYellow = (int)System.Drawing.KnownColor.GreenYellow,
            Honeydew = (int)System.Drawing.KnownColor.Honeydew,
            HotPink = (int)System.Drawing.KnownColor.HotPink,
            IndianRed = (int)System.Drawing.KnownColor.IndianRed,
            Indigo = (int)System.Drawing.KnownColor.Indigo,
            Ivory = (int)System.Drawing.KnownColor.Ivory,
            Khaki = (int)System.Drawing.KnownColor.Khaki,
            Lavender = (int)System.Drawing.KnownColor.Lavender,
            LavenderBlush = (int)System.Drawing.KnownColor.LavenderBlush,
            LawnGreen = (int)System.Drawing.KnownColor.LawnGreen,
            LemonChiffon = (int)System.Drawing.KnownColor.LemonChiffon,
            LightBlue = (int)System.Drawing.KnownColor.LightBlue,
            LightCoral = (int)System.Drawing.KnownColor.LightCoral,
            LightCyan = (int)System.Drawing.KnownColor.LightCyan,
            LightGoldenrodYellow = (int)System.Drawing.KnownColor.LightGoldenrodYellow,
            LightGray = (int)System.Drawing.KnownColor.LightGray,
            LightGreen = (int)System.Drawing.KnownColor.LightGreen,
            LightPink = (int)System.Drawing.KnownColor.LightPink,
            LightSalmon = (int)System.Drawing.KnownColor.LightSalmon,
            LightSeaGreen = (int)System.Drawing.KnownColor.LightSeaGreen,
            LightSkyBlue = (int)System.Drawing.KnownColor.LightSkyBlue,
            LightSlateGray = (int)System.Drawing.KnownColor.LightSlateGray,
            LightSteelBlue = (int)System.Drawing.KnownColor.LightSteelBlue,
            LightYellow = (int)System.Drawing.KnownColor.LightYellow,
            Lime = (int)System.Drawing.KnownColor.Lime,
            LimeGreen = (int)System.Drawing.KnownColor.LimeGreen,
            Linen = (int)System.Drawing.KnownColor.Linen,
            Magenta = (int)System.Drawing.KnownColor.Magenta,
            Maroon = (int)System.Drawing.KnownColor.Maroon,
            MediumAquamarine = (int)System.Drawing.KnownColor.MediumAquamarine,
            MediumBlue = (int)System.Drawing.KnownColor.MediumBlue,
            MediumOrchid = (int)System.Drawing.KnownColor.MediumOrchid,
            MediumPurple = (int)System.Drawing.KnownColor.MediumPurple,
            MediumSeaGreen = (int)System.Drawing.KnownColor.MediumSeaGreen,
            MediumSlateBlue = (int)System.Drawing.KnownColor.MediumSlateBlue,
            MediumSpringGreen = (int)System.Drawing.KnownColor.MediumSpringGreen,
            MediumTurquoise = (int)System.Drawing.KnownColor.MediumTurquoise,
            MediumVioletRed = (int)System.Drawing.KnownColor.MediumVioletRed,
            MidnightBlue = (int)System.Drawing.KnownColor.MidnightBlue,
            MintCream = (int)System.Drawing.KnownColor.MintCream,
            MistyRose = (int)System.Drawing.KnownColor.MistyRose,
            Moccasin = (int)System.Drawing.KnownColor.Moccasin,
            NavajoWhite = (int)System.Drawing.KnownColor.NavajoWhite,
            Navy = (int)System.Drawing.KnownColor.Navy,
            OldLace = (int)System.Drawing.KnownColor.OldLace,
            Olive = (int)System.Drawing.KnownColor.Olive,
            OliveDrab = (int)System.Drawing.KnownColor.OliveDrab,
            Orange = (int)System.Drawing.KnownColor.Orange,
            OrangeRed = (int)System.Drawing.KnownColor.OrangeRed,
            Orchid = (int)System.Drawing.KnownColor.Orchid,
            PaleGoldenrod = (int)System.Drawing.KnownColor.PaleGoldenrod,
            PaleGreen = (int)System.Drawing.KnownColor.PaleGreen,
            PaleTurquoise = (int)System.Drawing.KnownColor.PaleTurquoise,
            PaleVioletRed = (int)System.Drawing.KnownColor.PaleVioletRed,
            PapayaWhip = (int)System.Drawing.KnownColor.PapayaWhip,
            PeachPuff = (int)System.Drawing.KnownColor.PeachPuff,
            Peru = (int)System.Drawing.KnownColor.Peru,
            Pink = (int)System.Drawing.KnownColor.Pink,
            Plum = (int)System.Drawing.KnownColor.Plum,
            PowderBlue = (int)System.Drawing.KnownColor.PowderBlue,
            Purple = (int)System.Drawing.KnownColor.Purple,
            Red = (int)System.Drawing.KnownColor.Red,
            RosyBrown = (int)System.Drawing.KnownColor.RosyBrown,
            RoyalBlue = (int)System.Drawing.KnownColor.RoyalBlue,
            SaddleBrown = (int)System.Drawing.KnownColor.SaddleBrown,
            Salmon = (int)System.Drawing.KnownColor.Salmon,
            SandyBrown = (int)System.Drawing.KnownColor.SandyBrown,
            SeaGreen = (int)System.Drawing.KnownColor.SeaGreen,
            SeaShell = (int)System.Drawing.KnownColor.SeaShell,
            Sienna = (int)System.Drawing.KnownColor.Sienna,
            Silver = (int)System.Drawing.KnownColor.Silver,
            SkyBlue = (int)System.Drawing.KnownColor.SkyBlue,
            SlateBlue = (int)System.Drawing.KnownColor.SlateBlue,
            SlateGray = (int)System.Drawing.KnownColor.SlateGray,
            Snow = (int)System.Drawing.KnownColor.Snow,
            SpringGreen = (int)System.Drawing.KnownColor.SpringGreen,
            SteelBlue = (int)System.Drawing.KnownColor.SteelBlue,
            Tan = (int)System.Drawing.KnownColor.Tan,
            Teal = (int)System.Drawing.KnownColor.Teal,
            Thistle = (int)System.Drawing.KnownColor.Thistle,
            Tomato = (int)System.Drawing.KnownColor.Tomato,
            Turquoise = (int)System.Drawing.KnownColor.Turquoise,
            Violet = (int)System.Drawing.KnownColor.Violet,
            Wheat = (int)System.Drawing.KnownColor.Wheat,
            White = (int)System.Drawing.KnownColor.White,
            WhiteSmoke = (int)System.Drawing.KnownColor.WhiteSmoke,
            Yellow = (int)System.Drawing.KnownColor.Yellow,
            YellowGreen = (int)System.Drawing.KnownColor.YellowGreen
        }

        private DatabaseBindableField<Color> _backgroundColor;
        private DatabaseBindableField<Font> _bodyTextFont;
        private DatabaseBindableField<Color> _bodyTextFontColor;
        private DatabaseBindableField<int> _bodyTextFontSize;
        private DatabaseBindableField<Font> _categoryPageBodyTextFont;
        private DatabaseBindableField<Color> _categoryPageBodyTextFontColor;
        private DatabaseBindableField<int> _categoryPageBodyTextFontSize;
        private DatabaseBindableField<Font> _dogTitleFont;
        private DatabaseBindableField<Color> _dogTitleFontColor;
        private DatabaseBindableField<int> _dogTitleFontSize;
        private DatabaseBindableField<Font> _frontPageBodyTextFont;
        private DatabaseBindableField<Color> _frontPageBodyTextFontColor;
        private DatabaseBindableField<int> _frontPageBodyTextFontSize;
        private DatabaseBindableField<Font> _frontPageLinkTextFont;
        private DatabaseBindableField<Color> _frontPageLinkTextFontColor;
        private DatabaseBindableField<int> _frontPageLinkTextFontSize;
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
        private DatabaseBindableField<Font> _linkTextFont;
        private DatabaseBindableField<Color> _linkTextFontColor;
        private DatabaseBindableField<int> _linkTextFontSize;
        private DatabaseBindableField<Font> _menuFont;
        private DatabaseBindableField<Color> _menuFontColor;
        private DatabaseBindableField<int> _menuFontSize;
        private DatabaseBindableField<Font> _nonSelectedDogListLinkTextFont;
        private DatabaseBindableField<Color> _nonSelectedDogListLinkTextFontColor;
        private DatabaseBindableField<int> _nonSelectedDogListLinkTextFontSize;
        private DatabaseBindableField<Font> _pedigreePageLinkTextFont;
        private DatabaseBindableField<Color> _pedigreePageLinkTextFontColor;
        private DatabaseBindableField<int> _pedigreePageLinkTextFontSize;
        private DatabaseBindableField<Font> _selectedDogListLinkTextFont;
        private DatabaseBindableField<Color> _selectedDogListLinkTextFontColor;
        private DatabaseBindableField<int> _selectedDogListLinkTextFontSize;
        private DatabaseBindableField<Font> _titleFont;
        private DatabaseBindableField<Color> _titleFontColor;
        private DatabaseBindableField<int> _titleFontSize;
        private DatabaseBindableField<Font> _categoryLinkFont;
        private DatabaseBindableField<Color> _categoryLinkColor;
        private DatabaseBindableField<int> _categoryLinkSize;
        private DatabaseBindableField<Alignment> _menuAlignment;
        private DatabaseBindableField<Alignment> _titleAlignment;
        private DatabaseBindableField<bool> _showBreeders;
        private DatabaseBindableField<bool> _showDob;
        private DatabaseBindableField<bool> _showDod;
        private DatabaseBindableField<bool> _showOffspring;
        private DatabaseBindableField<bool> _showOwners;
        private DatabaseBindableField<bool> _showParents;

        public CategorizedTemplateWebSiteSettings()
        {
            _backgroundColor = CreateDatabaseBindableField<Color>(Color.Default, "BackgroundColor");
            _bodyTextFont = CreateDatabaseBindableField<Font>(Font.Default, "BodyTextFont");
            _bodyTextFontColor = CreateDatabaseBindableField<Color>(Color.Default, "BodyTextFontColor");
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
            _categoryLinkFont = CreateDatabaseBindableField<Font>(Font.Default, "CategoryLinkFont");
            _categoryLinkColor = CreateDatabaseBindableField<Color>(Color.Default, "CategoryLinkColor");
            _categoryLinkSize = CreateDatabaseBindableField<int>(100, "CategoryLinkSize");
            _menuAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Center, "MenuAlignment");
            _titleAlignment = CreateDatabaseBindableField<Alignment>(Alignment.Left, "TitleAlignment");
            _showBreeders = CreateDatabaseBindableField<bool>(true, "ShowBreeders");
            _showDob = CreateDatabaseBindableField<bool>(true, "ShowDob");
            _showDod = CreateDatabaseBindableField<bool>(true, "ShowDod");
            _showOffspring = CreateDatabaseBindableField<bool>(true, "ShowOffspring");
            _showOwners = CreateDatabaseBindableField<bool>(true, "ShowOwners");
            _showParents = CreateDatabaseBindableField<bool>(true, "ShowParents");
        }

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

        public Binding.BindableField<Alignment> MenuAlignment
        {
            get { return _menuAlignment; }
        }

        public Binding.BindableField<Alignment> TitleAlignment
        {
            get { return _titleAlignment; }
        }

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
