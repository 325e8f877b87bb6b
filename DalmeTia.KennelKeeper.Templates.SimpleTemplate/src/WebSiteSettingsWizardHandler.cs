using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class WebSiteSettingsWizardHandler : DefaultPageHandler, IPageHandler
    {
        public IPageHandler _kennelInformationWizardHandler;

        // Model
        SimpleTemplateWebSiteSettings websettings;
        
        // View
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _backgroundColor;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _menuFont;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _menuFontColor;
        private BindableElement<int> _menuFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _dogTitleFontColor;
        private BindableElement<int> _dogTitleFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _dogTitleFont;
        private BindableMultiElement<int> _bodyTextFontSize;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Font> _bodyTextFont;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _bodyTextFontColor;
        private BindableElement<Alignment> _menuAlignment;
        private BindableElement<bool> _displayDob;
        private BindableElement<bool> _displayOffsprings;
        private BindableElement<bool> _displayParents;
        private BindableElement<bool> _displayBreeders;
        private BindableElement<bool> _displayOwners;
        private BindableElement<bool> _displayDod;

        private BindableElement<SimpleTemplateWebSiteSettings.Font> _dogMenuFont;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _dogMenuFontColor;
        private BindableElement<int> _dogMenuFontSize;

        private BindableMultiElement<SimpleTemplateWebSiteSettings.Font> _linkInDogFont;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _linkInDogFontColor;
        private BindableMultiElement<int> _linkInDogFontSize;

        private BindableMultiElement<SimpleTemplateWebSiteSettings.Font> _dogListFont;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _dogListFontColor;
        private BindableMultiElement<int> _dogListFontSize;

        private BindableMultiElement<int> _frontPageTextFontSize;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Font> _frontPageTextFont;
        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _frontPageTextFontColor;

        private BindableMultiElement<SimpleTemplateWebSiteSettings.Color> _borderColor;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _borderColor2;

        private BindableElement<SimpleTemplateWebSiteSettings.Font> _frontpagedogLinkFont;
        private BindableElement<int> _frontpagedogLinkFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _frontpagedogLinkFontColor;

        private BindableMultiElement<SimpleTemplateWebSiteSettings.Font> _pedigreepagedogLinkFont;
        private BindableMultiElement<int> _pedigreepagedogLinkFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _pedigreepagedogLinkFontColor;

        private BindableElement<SimpleTemplateWebSiteSettings.Color> _journalpagelinkTextFontColor;
        private BindableElement<int> _journalpagelinkTextFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _journalpagelinkTextFont;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _journalpagesubjectTextFontColor;
        private BindableElement<int> _journalpagesubjectTextFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _journalpagesubjectTextFont;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _journalpagedateTextFontColor;
        private BindableElement<int> _journalpagedateTextFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _journalpagedateTextFont;
        private BindableElement<SimpleTemplateWebSiteSettings.Color> _journalpageentryTextFontColor;
        private BindableMultiElement<int> _journalpageentryTextFontSize;
        private BindableElement<SimpleTemplateWebSiteSettings.Font> _journalpageentryTextFont;

        private BindableElement<int> _menuFontSizeAlignment;
        private BindableElement<int> _menuFontSizeAlignmentTop;

        public WebSiteSettingsWizardHandler(IWizard wiz)
        {
            // Starts from the shared data store settings until SetEntity replaces them.
            websettings = SimpleTemplateDataStore.WebSiteSettings;
            _kennelInformationWizardHandler = null;
        }

        /// <summary>
        /// The preview page is loaded before any bindings are made, so the bindings have a live
        /// page to apply their rules to. The kennel information handler is created fresh on each
        /// display and updated before this page's own bindings.
        /// </summary>
        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("webSiteSettings.htm");
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();

            return DisplayWebPageResult.Success;
        }

        /// <summary>
        /// This needs Update to have run first, because every binding field is disposed without a
        /// null check. The kennel handler is released and set to null, so a later call skips it.
        /// </summary>
        public override void UnRegisterEvents()
        {
            _backgroundColor.Dispose();
            _menuFont.Dispose();
            _menuFontColor.Dispose();
            _menuFontSize.Dispose();
            _dogTitleFontColor.Dispose();
            _dogTitleFontSize.Dispose();
            _dogTitleFont.Dispose();
            _bodyTextFontSize.Dispose();
            _bodyTextFont.Dispose();
            _bodyTextFontColor.Dispose();
            _menuAlignment.Dispose();
            _displayDob.Dispose();
            _displayOffsprings.Dispose();
            _displayParents.Dispose();
            _displayBreeders.Dispose();
            _displayOwners.Dispose();
            _displayDod.Dispose();

            _dogMenuFont.Dispose();
            _dogMenuFontColor.Dispose();
            _dogMenuFontSize.Dispose();

            _linkInDogFont.Dispose();
            _linkInDogFontColor.Dispose();
            _linkInDogFontSize.Dispose();

            _dogListFont.Dispose();
            _dogListFontSize.Dispose();
            _dogListFontColor.Dispose();

            _frontPageTextFontSize.Dispose();
            _frontPageTextFont.Dispose();
            _frontPageTextFontColor.Dispose();
            _borderColor.Dispose();
            _borderColor2.Dispose();
            _frontpagedogLinkFont.Dispose();
            _frontpagedogLinkFontColor.Dispose();
            _frontpagedogLinkFontSize.Dispose();

            _pedigreepagedogLinkFont.Dispose();
            _pedigreepagedogLinkFontColor.Dispose();
            _pedigreepagedogLinkFontSize.Dispose();


            _journalpagelinkTextFontColor.Dispose();
            _journalpagelinkTextFontSize.Dispose();
            _journalpagelinkTextFont.Dispose();

            _journalpagesubjectTextFontColor.Dispose();
            _journalpagesubjectTextFontSize.Dispose();
            _journalpagesubjectTextFont.Dispose();

            _journalpagedateTextFontColor.Dispose();
            _journalpagedateTextFontSize.Dispose();
            _journalpagedateTextFont.Dispose();

            _journalpageentryTextFontColor.Dispose();
            _journalpageentryTextFontSize.Dispose();
            _journalpageentryTextFont.Dispose();

            _menuFontSizeAlignment.Dispose();
            _menuFontSizeAlignmentTop.Dispose();

            // The kennel handler only exists after DisplayWebPage has run.
            if (_kennelInformationWizardHandler != null)
            {
                _kennelInformationWizardHandler.UnRegisterEvents();
                _kennelInformationWizardHandler = null;
            }
        }

        public override void Update()
        {
            UpdateWebSiteSettings();
        }
        
        #region DefaultPageHandler Members

        /// <summary>
        /// Any entity that is not SimpleTemplateWebSiteSettings leaves websettings null, and the
        /// next Update will then fail when it reads the settings.
        /// </summary>
        public override void SetEntity(IEntity e)
        {
            websettings = e as SimpleTemplateWebSiteSettings;
        }

        /// <summary>
        /// The stylesheet that these rules are written into when the site is uploaded.
        /// </summary>
        public override string UploadFileName
        {
            get { return "screen.css"; }
        }

        public override IEntity GetEntity()
        {
            return websettings;
        }

        /// <summary>
        /// Matches only this exact page handler. The start page, pedigree and journal handlers are
        /// also WebSiteSettingsWizardHandler types, but they are rejected so that each counts as a
        /// different page.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsWizardHandler))
                return false;
            
            if (iPageHandler is WebSiteSettingsStartPageWizardHandler ||
                iPageHandler is WebSiteSettingsPedigreeWizardHandler ||
                iPageHandler is WebSiteSettingsJournalWizardHandler)
                return false;

            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }

        #endregion

        // This method will go through & connect all the model & view elements.
        private void UpdateWebSiteSettings()
        {
            // This list is shared by every multi-rule binding. It is cleared before each group, so
            // each group gets only its own rule names.
            List<string> l = new List<string>();
            
            // Background Color (Start-Page)
            _backgroundColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "BODY/BACKGROUND-COLOR", websettings.BackgroundColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    Color col = Color.FromKnownColor((KnownColor)value);

                    return (GetColorInHex(col.A, col.R, col.G, col.B));
                }));

            // Menu Font  (Start-Page)
            _menuFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#navigation a/FONT-FAMILY", websettings.MenuFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));

            // Menu Font Color (Start-Page)
            _menuFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#navigation a/COLOR", websettings.MenuFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Menu Font Size (Start-Page)
            _menuFontSize  = new BindableElement<int>(ElementType.HtmlElement,
                "#navigation/FONT-SIZE", websettings.MenuFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // The setting is a percentage plus a 1.7em base. For example, 100 gives 2.7em
                    // and 50 gives 2.2em. The float is written out without rounding.
                    float i = ((float)value / 100) + 1.7f;

                    return (String.Format(CultureInfo.InvariantCulture, "{0}em", i));
                }));

            // Menu Left Position (Start-Page)
            _menuFontSizeAlignment = new BindableElement<int>(ElementType.HtmlElement,
                "#navigation/LEFT", websettings.MenuFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    String left = "365px";

                    if (value > 150)
                        left = "355px";

                    if (value > 170)
                        left = "345px";

                    if (value > 190)
                        left = "335px";

                    // Right or Left alignment overrides every size-based offset, so the font size
                    // only moves the menu when the alignment is neither of these.
                    if (websettings.MenuAlignment.Value == Alignment.Right)
                        left = "91px";

                    if (websettings.MenuAlignment.Value == Alignment.Left)
                        left = "-182px";

                    return left;
                }));

            // Menu Top Position (Start-Page)
            _menuFontSizeAlignmentTop = new BindableElement<int>(ElementType.HtmlElement,
                "#navigation/TOP", websettings.MenuFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    String top = "45px";
                    
                    if (value > 140)
                        top = "40px";
                               
                    return top;
                }));

            // DogList Font (Javascript)
            l.Clear();
            l.Add("#dogs a/FONT-FAMILY");
            l.Add("#dogs li#select/FONT-FAMILY");
            _dogListFont = new BindableMultiElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                l, websettings.DogListFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));
            
            // DogList Color (Javascript)
            l.Clear();
            l.Add("#dogs a/COLOR");
            l.Add("#dogs a:link/COLOR");
            l.Add("#dogs a:visited/COLOR");
            l.Add("#dogs a:active/COLOR");
            _dogListFontColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.DogListFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // DogList Font Size (Javascript)
            l.Clear();
            l.Add("#dogs a/FONT-SIZE");
            l.Add("#dogs li#select/FONT-SIZE");
            _dogListFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.DogListFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // The value is a percentage of a 12px base, truncated to a whole pixel. For
                    // example, 100 gives 12px, 150 gives 18px and 110 gives 13px, since 13.2 is
                    // truncated.
                    float i = ((float)value / 100) * 12f;
                    return (String.Format("{0}px", (int)i));
                }));


            // DogMenu Font  (Javascript)
            _dogMenuFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#dogs h2/FONT-FAMILY", websettings.DogMenuFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));
            
            // DogMenu Font Color (Javascript)
            l.Clear();
            // One colour drives the dog menu heading, the current and hovered navigation links,
            // and the selected and hovered dog list entries. Changing it restyles all of them
            // together.
            l.Add("#dogs h2/COLOR");
            l.Add("#navigation .current a/COLOR");
            l.Add("#navigation .current a:link/COLOR");
            l.Add("#navigation .current a:visited/COLOR");
            l.Add("#navigation .current a:active/COLOR");
            l.Add("#navigation a:hover/COLOR");
            l.Add("#dogs li#select/COLOR");
            l.Add("#dogs li#select a:link/COLOR");
            l.Add("#dogs li#select a:visited/COLOR");
            l.Add("#dogs li#select a:active/COLOR");
            l.Add("#dogs a:hover/COLOR");
            _dogMenuFontColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.DogMenuFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // DogMenu Font Size (Javascript)
            _dogMenuFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#dogs h2/FONT-SIZE", websettings.DogMenuFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    float i = ((float)value / 100) + 1.7f;

                    return (String.Format(CultureInfo.InvariantCulture, "{0}em", i));
                }));

            // LinkInDog Font  (DogPage)
            l.Clear();
            l.Add("#work_header a/FONT-FAMILY");
            l.Add("#DogPedigree a/FONT-FAMILY");
            _linkInDogFont = new BindableMultiElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                l, websettings.LinkInDogFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));
            
            // LinkInDog Font Color (DogPage)
            l.Clear();
            l.Add("#work_header a/COLOR");   
            l.Add("#DogPedigree a/COLOR");   
            _linkInDogFontColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.LinkInDogFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // LinkInDog Font Size (DogPage)
            l.Clear();
            l.Add("#work_header a/FONT-SIZE");            
            l.Add("#DogPedigree a/FONT-SIZE");
            _linkInDogFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.LinkInDogFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // The value is a percentage of a 14px base, truncated. For example, 100 gives
                    // 14px and 125 gives 17px, since 17.5 is truncated.
                    float i = ((float)value / 100) * 14f;
                    return (String.Format("{0}px", (int)i));
                }));


            // The pedigree font and size also apply to .male and .female, but the colour binding
            // below applies only to "#pedigree span a".
            l.Clear();
            l.Add("#pedigree span a/FONT-FAMILY");
            l.Add(".male/FONT-FAMILY");
            l.Add(".female/FONT-FAMILY");
            _pedigreepagedogLinkFont = new BindableMultiElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                l, websettings.PedigreePageLinkTextFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));

            _pedigreepagedogLinkFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#pedigree span a/COLOR", websettings.PedigreePageLinkTextFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            l.Clear();
            l.Add("#pedigree span a/FONT-SIZE");
            l.Add(".male/FONT-SIZE");
            l.Add(".female/FONT-SIZE");

            _pedigreepagedogLinkFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.PedigreePageLinkTextFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    float i = ((float)value / 100) * 14f;
                    return (String.Format("{0}px", (int)i));
                }));




            // DogLink Font (Frontpage)
            _frontpagedogLinkFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#frontPageIntro a/FONT-FAMILY", websettings.FrontPageLinkTextFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));
            
            // DogLink Font Color (Frontpage)
            _frontpagedogLinkFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#frontPageIntro a/COLOR", websettings.FrontPageLinkTextFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // DogLink Font Size (Frontpage)
            _frontpagedogLinkFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#frontPageIntro a/FONT-SIZE", websettings.FrontPageLinkTextFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    float i = ((float)value / 100) * 14f;
                    return (String.Format("{0}px", (int)i));
                }));

            // Border Color (Dog-Page)
            l.Clear();
            l.Add("#work_header/BORDER-RIGHT");
            l.Add("#work_header/BORDER-LEFT");
            l.Add("#work_header/BORDER-TOP");
            l.Add("#work_header/BORDER-BOTTOM");
            l.Add("#work_image/BORDER-RIGHT");
            l.Add("#work_image/BORDER-LEFT");
            l.Add("#work_image/BORDER-TOP");
            l.Add("#work_image/BORDER-BOTTOM");
            l.Add("#home_hero/BORDER-RIGHT");
            l.Add("#home_hero/BORDER-LEFT");
            l.Add("#home_hero/BORDER-TOP");
            l.Add("#home_hero/BORDER-BOTTOM");
            _borderColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.BorderColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    String s = GetFontColor((KnownColor)value);

                    // "default-data" must pass through unchanged so that ChangeCss can still
                    // recognise it and restore the stylesheet's own border. Adding width and style
                    // to it would hide that marker. The comparison ignores case.
                    if (!String.Equals(s, "default-data", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Gives a full border shorthand, for example "#ff0000 15px solid". The
                        // width and style stay fixed and only the colour comes from the setting.
                        s = String.Format("{0} {1} {2}", s, "15px", "solid");
                    }

                    return s;
                }));

            // Border Color as image background (Dog-Page)
            _borderColor2 = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#work_image/BACKGROUND", websettings.BorderColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Dog Title Font Color (Dog-Page)
            _dogTitleFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#work_header h1/COLOR", websettings.DogTitleFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Dog Title Font Size (Dog-Page)
            _dogTitleFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#work_header h1/FONT-SIZE", websettings.DogTitleFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // 27 is the default value
                    float i = ((float)value / 100) * 27f;
                    return (String.Format("{0}px", (int)i));
                }));

            // Dog Title  (Dog-Page)
            _dogTitleFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#work_header h1/FONT-FAMILY", websettings.DogTitleFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));

            l.Clear();
            l.Add("#intro span/COLOR");
            l.Add("#intro p/COLOR");
            _frontPageTextFontColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.FrontPageTextFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Front Page Text  Font Size
            l.Clear();
            l.Add("#intro span/FONT-SIZE");
            l.Add("#intro p/FONT-SIZE");
            _frontPageTextFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.FrontPageTextFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    float i = ((float)value / 100) * 14f;
                    return (String.Format("{0}px", (int)i));
                }));

            l.Clear();
            l.Add("#intro span/FONT-FAMILY");
            l.Add("#intro p/FONT-FAMILY");
            _frontPageTextFont = new BindableMultiElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                l, websettings.FrontPageTextFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));

            // Body Text Font Size? (Dog-Page)
            l.Clear();
            l.Add("#work_header p/FONT-SIZE");
            l.Add("#work_header h2/FONT-SIZE");
            _bodyTextFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.BodyTextFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // 14 is the default value
                    float i = ((float)value / 100) * 14f;
                    return (String.Format("{0}px", (int)i));
                }));

            // Body Text Font? (Dog-Page)
            l.Clear();
            l.Add("#work_header p/FONT-FAMILY");
            l.Add("#work_header h2/FONT-FAMILY");
            _bodyTextFont = new BindableMultiElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                l, websettings.BodyTextFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));

            // Body Text Font Color? (Dog-Page)
            l.Clear();
            l.Add("#work_header p/COLOR");
            l.Add("#work_header h2/COLOR");
            _bodyTextFontColor = new BindableMultiElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                l, websettings.BodyTextFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

           
            // Menu Alignment (Start-Page)
            _menuAlignment = new BindableElement<Alignment>(ElementType.HtmlElement,
                "#navigation/LEFT", websettings.MenuAlignment,
                new FormatHtml<Alignment>(
                delegate(Alignment value)
                {        
                    String left = "365px";

                    if (websettings.MenuFontSize.Value > 150)
                        left = "355px";

                    if (websettings.MenuFontSize.Value > 170)
                        left = "345px";

                    if (websettings.MenuFontSize.Value > 190)
                        left = "335px";


                    if (value == Alignment.Right)
                        left = "91px";

                    if (value == Alignment.Left)
                        left = "-182px";


                    return left;
                }));


            // A true value gives "block" and a false value gives "none". The same rule applies to
            // each dog detail heading below, and each targets one h2 by its id.
            _displayDob = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#DOB/DISPLAY", websettings.ShowDob,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));

            _displayDod = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#DOD/DISPLAY", websettings.ShowDod,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));

            _displayOwners = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#owned/DISPLAY", websettings.ShowOwners,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));


            _displayBreeders = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#bred/DISPLAY", websettings.ShowBreeders,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));


            _displayParents = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#parDisp/DISPLAY", websettings.ShowParents,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));

            _displayOffsprings = new BindableElement<Boolean>(ElementType.HtmlElement,
                "#work_header h2#offDisp/DISPLAY", websettings.ShowOffspring,
                new FormatHtml<Boolean>(
                delegate(Boolean value)
                {
                    String show = "none";
                    if (value)
                        show = "block";

                    return show;
                }));



            

            _journalpagelinkTextFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#secondary_page_container span a/COLOR", websettings.JournalLinkFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Journal Link Font Size (Journal-Page)
            _journalpagelinkTextFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#secondary_page_container span a/FONT-SIZE", websettings.JournalLinkFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // This uses a different scale from the percentage sizes: a tenth of the value
                    // plus 2px, truncated. For example, 120 gives 14px and 125 gives 14px, since
                    // 14.5 is truncated.
                    float i = ((float)value / 10) + 2f;


                    return (String.Format("{0}px", (int)i));
                }));

            // Journal Link Font (Journal-Page)
            _journalpagelinkTextFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#secondary_page_container span a/FONT-FAMILY", websettings.JournalLinkFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));


            _journalpagesubjectTextFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#secondary_page_container h1/COLOR", websettings.JournalTitleFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Journal Title Font Size (Journal-Page)
            _journalpagesubjectTextFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#secondary_page_container h1/FONT-SIZE", websettings.JournalTitleFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // A tenth of the value plus 4px, so the title stays 2px larger than a link
                    // with the same setting. For example, 120 gives 16px.
                    float i = ((float)value / 10) + 4f;

                    return (String.Format("{0}px", (int)i));
                }));

            // Journal Title Font (Journal-Page)
            _journalpagesubjectTextFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#secondary_page_container h1/FONT-FAMILY", websettings.JournalTitleFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));




            _journalpagedateTextFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#JournalDateTimeCSS p/COLOR", websettings.JournalDateFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Journal Date Font Size (Journal-Page)
            _journalpagedateTextFontSize = new BindableElement<int>(ElementType.HtmlElement,
                "#JournalDateTimeCSS p/FONT-SIZE", websettings.JournalDateFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // A tenth of the value with no offset. For example, 120 gives 12px, and any
                    // value from 0 to 9 gives 0px.
                    float i = ((float)value / 10);

                    return (String.Format("{0}px", (int)i));
                }));

            // Journal Date Font (Journal-Page)
            _journalpagedateTextFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#JournalDateTimeCSS p/FONT-FAMILY", websettings.JournalDateFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));



            _journalpageentryTextFontColor = new BindableElement<SimpleTemplateWebSiteSettings.Color>(ElementType.HtmlElement,
                "#secondary_page_container span/COLOR", websettings.JournalEntryFontColor,
                new FormatHtml<SimpleTemplateWebSiteSettings.Color>(
                delegate(SimpleTemplateWebSiteSettings.Color value)
                {
                    // "default-data" means no color has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontColor((KnownColor)value);
                }));

            // Journal Entry Font Size (Journal-Page)
            l.Clear();
            l.Add("#secondary_page_container span/FONT-SIZE");
            l.Add("#secondary_page_container p/FONT-SIZE");
            _journalpageentryTextFontSize = new BindableMultiElement<int>(ElementType.HtmlElement,
                l, websettings.JournalEntryFontSize,
                new FormatHtml<int>(
                delegate(int value)
                {
                    // The same scale as the journal link, a tenth plus 2px. It is applied to both
                    // span and p, so entry text in either element gets the same size.
                    float i = ((float)value / 10) + 2f;

                    return (String.Format("{0}px", (int)i));
                }));

            // Journal Entry Font (Journal-Page)
            _journalpageentryTextFont = new BindableElement<SimpleTemplateWebSiteSettings.Font>(ElementType.HtmlElement,
                "#secondary_page_container span/FONT-FAMILY", websettings.JournalEntryFont,
                new FormatHtml<SimpleTemplateWebSiteSettings.Font>(
                delegate(SimpleTemplateWebSiteSettings.Font value)
                {
                    // "default-data" means no font has be chosen. Use the default
                    // value + use this string in ChangeCss to retrieve the default value.
                    return GetFontFamily(value);
                }));
        }

        /// <summary>
        /// Returns "#rrggbb" in lowercase hex and ignores alpha, except that alpha 0 returns
        /// "default-data" instead. Example: A=255, R=10, G=200, B=0 gives "#0ac800".
        /// </summary>
        private static String GetColorInHex(Byte A, Byte R, Byte G, Byte B)
        {
            Byte[] noA = {R, G, B};

            String cp;
            String color = "#";

            // A = 0 means no specific color has been chosen. Use the default value
            if (A == 0)
                return "default-data";

            foreach (Byte b in noA)
            {
                cp = Convert.ToString(b, 16);

                // Convert.ToString(b, 16) gives one digit for values under 16, for example 10
                // becomes "a". Padding it to "0a" keeps each channel two characters wide, so the
                // result is always 7 characters long.
                if (cp.Length == 1)
                    color = String.Format("{0}0{1}", color, cp);
                else
                    color = String.Format("{0}{1}", color, cp);
            }

            return color;
        }

        private static String GetFontColor(KnownColor kc)
        {   
            Color col = Color.FromKnownColor(kc);

            return (GetColorInHex(col.A, col.R, col.G, col.B));
        }

        /// <summary>
        /// Default returns "default-data" on its own, with no fallback list. Every other value gets
        /// a quoted family followed by "sans-serif, monospace". A Font value with no case here
        /// falls through and returns only "sans-serif, monospace".
        /// </summary>
        private static String GetFontFamily(SimpleTemplateWebSiteSettings.Font f)
        {
            StringBuilder sb = new StringBuilder();

            switch (f)
            {
                case (SimpleTemplateWebSiteSettings.Font.Default) : return "default-data";
                case (SimpleTemplateWebSiteSettings.Font.Arial): sb.Append(@"""Arial"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.CourierNew) : sb.Append(@"""Courier New"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.LucidaGrande) : sb.Append(@"""Lucida Grande"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.TimesNewRoman) : sb.Append(@"""Times New Roman"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.TrebuchetMS) : sb.Append(@"""Trebuchet MS"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.Verdana) : sb.Append(@"""Verdana"", "); break;
                case (SimpleTemplateWebSiteSettings.Font.Georgia) : sb.Append(@"""Georgia"", "); break;
            }

            // The fallback families are always added after a named font, so the browser has
            // something to use if that font is missing.
            sb.Append(@"sans-serif, monospace");

            return sb.ToString();
        }
 
    }
}
