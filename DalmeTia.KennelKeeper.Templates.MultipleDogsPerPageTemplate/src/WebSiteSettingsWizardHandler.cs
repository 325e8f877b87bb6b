/*
 * Ties each style setting of a website template to the CSS rules it controls, and opens the
 * wizard's settings page. Settings are read from the template data store when the handler is
 * built, can be replaced with SetEntity, and are returned by GetEntity. DisplayWebPage is the
 * entry point: it opens the page, refreshes a kennel-information handler, and calls Update. Update
 * rebuilds every binding, pairing one or more selector/PROPERTY keys with a converter that turns
 * colors into hex, fonts into family lists, sizes into em or px text and flags into display
 * values. UnRegisterEvents disposes those bindings and the nested handler, so an Update must have
 * run before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    /// <summary>
    /// Wizard page handler built on DefaultPageHandler. Its binding fields are created anew on each
    /// Update and released in UnRegisterEvents.
    /// </summary>
    public class WebSiteSettingsWizardHandler : DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// The settings come from the data store's static WebSiteSettings property, so a new
        /// handler starts on the store's current settings. The kennel handler stays null until
        /// DisplayWebPage creates one, and the null check in UnRegisterEvents depends on that.
        /// </summary>
        public WebSiteSettingsWizardHandler(IWizard wiz)
        {
            websettings = MultipleDogsPerPageTemplateDataStore.WebSiteSettings;
            _kennelInformationWizardHandler = null;
        }

        /// <summary>
        /// Returns Success once the navigation and both updates below have completed without
        /// throwing.
        /// </summary>
        public override DisplayWebPageResult DisplayWebPage()
        {
            // The page is requested first; the kennel handler and this handler's bindings are
            // built only after that.
            updateWeb.GoToUrl("webSiteSettings.htm");

            // A new kennel-information handler, given a null wizard, is created on every display
            // and updated before this handler's own bindings are rebuilt.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();

            return DisplayWebPageResult.Success;
        }

        /// <summary>
        /// Disposes every binding that UpdateWebSiteSettings creates. Those fields are assigned
        /// only there, so calling this before the first Update or DisplayWebPage throws a
        /// NullReferenceException at the first Dispose.
        /// </summary>
        public override void UnRegisterEvents()
        {
            _backgroundColor.Dispose();
            
            _menuFont.Dispose();
            _menuFontColor.Dispose();
            _titleFont.Dispose();
            _bodyTextFont.Dispose();

            _titleFontSize.Dispose();
            _titleAlignment.Dispose();

            _dogTitleFont.Dispose();
            _dogTitleFontColor.Dispose();
            _dogTitleFontSize.Dispose();

            _displayDOB.Dispose();
            _displayDOD.Dispose();
            _displayOffspring.Dispose();
            _displayParents.Dispose();
            _displayBreeders.Dispose();
            _displayOwners.Dispose();

            _titleFontColor.Dispose();
            _menuFontSize.Dispose();
            _bodyTextFontSize.Dispose();
            _bodyTextFontColor.Dispose();
            _menuListFontSize.Dispose();
            _frontPageBodyTextFont.Dispose();
            _frontPageBodyTextFontSize.Dispose();
            _frontPageBodyTextFontColor.Dispose();

            _linkTextFont.Dispose();
            _linkTextFontSize.Dispose();
            _linkTextFontColor.Dispose();

            _selectedMenuTextFont.Dispose();
            _selectedMenuTextFontColor.Dispose();
            _selectedMenuTextFontSize.Dispose();
            // The second selected-menu size binding reads the same setting as the first but is a
            // separate object, so it needs its own Dispose.
            _selectedMenuTextFontSize2.Dispose();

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

            // The nested handler exists only after DisplayWebPage. It is unregistered and then
            // cleared so that a later call skips it.
            if (_kennelInformationWizardHandler != null)
            {
                _kennelInformationWizardHandler.UnRegisterEvents();
                _kennelInformationWizardHandler = null;
            }
        }

        /// <summary>
        /// Does nothing beyond rebuilding all CSS bindings from the current websettings. Each call
        /// replaces every binding field.
        /// </summary>
        public override void Update()
        {
            UpdateWebSiteSettings();
        }

        /// <summary>
        /// The as cast gives null for any entity that is not
        /// MultipleDogsPerPageTemplateWebSiteSettings. The next Update would then throw when it
        /// reads the first setting.
        /// </summary>
        public override void SetEntity(DataModel.IEntity e)
        {
            websettings = e as MultipleDogsPerPageTemplateWebSiteSettings;
        }

        /// <summary>
        /// The returned name is fixed and does not depend on any setting.
        /// </summary>
        public override string UploadFileName
        {
            get 
            {
                return "style.css";
                
            }
        }

        public override DataModel.IEntity GetEntity()
        {
            return websettings;
        }

        /// <summary>
        /// Equality is decided by type alone, never by the settings held. Any
        /// WebSiteSettingsWizardHandler matches except the start-page, pedigree and journal
        /// handlers, which are rejected explicitly. A subclass not named in the check would still
        /// count as equal.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
            {
                return false;
            }
            if (!(iPageHandler is WebSiteSettingsWizardHandler))
            {
                return false;
            }
            if (iPageHandler is WebSiteSettingsStartPageWizardHandler ||
                iPageHandler is WebSiteSettingsPedigreeWizardHandler ||
                iPageHandler is WebSiteSettingsJournalWizardHandler)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always false; this handler never asks for a forced update.
        /// </summary>
        public override bool ForceUpdate()
        {
            return false;
        }

        /// <summary>
        /// Builds one binding per style setting. Each binding takes ElementType.Css, a key of the
        /// form selector/PROPERTY (or a list of such keys for a multi-element), the setting's
        /// current value, and a lambda that turns a value into CSS text. The em sizes pass
        /// InvariantCulture, so the decimal separator is always a period.
        /// </summary>
        private void UpdateWebSiteSettings()
        {
            // One list is reused for every multi-element. It is cleared before each group so that
            // keys from the previous group are not passed in again.
            List<string> cssElements = new List<string>();
            // The background color runs the same conversion as GetFontColor, written inline.
            // Casting to KnownColor requires the settings Color enum's numbers to line up with
            // KnownColor members, which holds for every color binding below.
            _backgroundColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "BODY/BACKGROUND", websettings.BackgroundColor,
                value =>
                {
                    Color c = Color.FromKnownColor((KnownColor)value);
                    return GetColorInHex(c.A, c.R, c.G, c.B);
                });

            // Every font setting goes through GetFontFamily. Font.Default yields the default-data
            // marker, and any other font yields a family plus fallbacks.
            _menuFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, "#nav/FONT-FAMILY", websettings.MenuFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _menuFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#nav a/COLOR", websettings.MenuFontColor,
                 value =>
                 {
                     return GetFontColor((KnownColor)value);
                 });

            _titleFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#header/COLOR", websettings.TitleFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Menu heading size in em is value/100 plus 0.15, so a setting of 100 gives 1.15em and
            // 80 gives 0.95em.
            _menuFontSize = new BindableElement<int>(ElementType.Css, "#nav a.head/FONT-SIZE", websettings.MenuFontSize,
                value =>
                {
                    float fontSize = (value / 100.0f) + 0.15f;
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            // The same MenuFontSize setting drives the submenu list, without the offset: 100 gives
            // 1em. The second selected-menu size binding divides by this same factor.
            _menuListFontSize = new BindableElement<int>(ElementType.Css, "#nav ul/FONT-SIZE", websettings.MenuFontSize,
                value =>
                {
                    float fontSize = (value / 100.0f);
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            _titleFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, "#header/FONT-FAMILY", websettings.TitleFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            // Title size is value/100 plus 2.5em, so 50 gives 3em and 0 still gives 2.5em.
            _titleFontSize = new BindableElement<int>(ElementType.Css, "#header/FONT-SIZE", websettings.TitleFontSize,
                value =>
                {
                    float fontSize = (value / 100.0f) + 2.5f;
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            // Body text size in whole pixels is value/10 plus 2, with the int cast dropping the
            // fraction. For example, 125 gives 14.5 and then 14px.
            _bodyTextFontSize = new BindableElement<int>(ElementType.Css, ".work/FONT-SIZE", websettings.BodyTextFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 2;
                    return string.Format("{0}px", (int)fontSize);
                });

            // This single key still goes through BindableMultiElement, unlike the other one-key
            // settings, which use BindableElement.
            cssElements.Clear();
            cssElements.Add(".work/FONT-FAMILY");
            _bodyTextFont = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, cssElements, websettings.BodyTextFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            cssElements.Clear();
            cssElements.Add(".work/COLOR");
            _bodyTextFontColor = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, cssElements, websettings.BodyTextFontColor,
               value =>
               {
                   return GetFontColor((KnownColor)value);
               });

            // TEXT-ALIGN receives the Alignment member name in lower case, so the member names
            // must be valid CSS text-align keywords.
            _titleAlignment = new BindableElement<Alignment>(ElementType.Css, "#header/TEXT-ALIGN", websettings.TitleAlignment,
                value =>
                {
                    return value.ToString().ToLower();
                });


            _dogTitleFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, ".work h1/FONT-FAMILY", websettings.DogTitleFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _dogTitleFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, ".work h1/COLOR", websettings.DogTitleFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Dog heading size is value/10 plus 8, truncated, so 100 gives 18px and 55 gives 13.5
            // and then 13px.
            _dogTitleFontSize = new BindableElement<int>(ElementType.Css, ".work h1/FONT-SIZE", websettings.DogTitleFontSize,
                value =>
                {
                    float dogTitleFontSize = (value / 10.0f) + 8;
                    return string.Format("{0}px", (int)dogTitleFontSize);
                });

            // Each of the six show flags sets DISPLAY on one paragraph id under .work: true gives
            // block and false gives none, which hides that detail line.
            _displayDOB = new BindableElement<bool>(ElementType.Css, ".work p#DOB/DISPLAY", websettings.ShowDob,
                value =>
                {
                    string dobDisplay = "none";
                    if (value)
                    {
                        dobDisplay = "block";
                    }
                    return dobDisplay;
                });

            _displayDOD = new BindableElement<bool>(ElementType.Css, ".work p#DOD/DISPLAY", websettings.ShowDod,
                value =>
                {
                    string dodDisplay = "none";
                    if (value)
                    {
                        dodDisplay = "block";
                    }
                    return dodDisplay;
                });

            _displayOffspring = new BindableElement<bool>(ElementType.Css, ".work p#offDisp/DISPLAY", websettings.ShowOffspring,
                value =>
                {
                    string offspringDisplay = "none";
                    if (value)
                    {
                        offspringDisplay = "block";
                    }
                    return offspringDisplay;
                });

            _displayParents = new BindableElement<bool>(ElementType.Css, ".work p#parDisp/DISPLAY", websettings.ShowParents,
                 value =>
                 {
                     string parDisplay = "none";
                     if (value)
                     {
                         parDisplay = "block";
                     }
                     return parDisplay;
                 });

            _displayBreeders = new BindableElement<bool>(ElementType.Css, ".work p#bred/DISPLAY", websettings.ShowBreeders,
                value =>
                {
                    string breederDisplay = "none";
                    if (value)
                    {
                        breederDisplay = "block";
                    }
                    return breederDisplay;
                });

            _displayOwners = new BindableElement<bool>(ElementType.Css, ".work p#owned/DISPLAY", websettings.ShowOwners,
                value =>
                {
                    string ownerDisplay = "none";
                    if (value)
                    {
                        ownerDisplay = "block";
                    }
                    return ownerDisplay;
                });

            // Front-page description size is value/100 plus 0.5em, so 100 gives 1.5em.
            _frontPageBodyTextFontSize = new BindableElement<int>(ElementType.Css, "#frontDesc/FONT-SIZE", websettings.FrontPageBodyTextFontSize,
                value =>
                {
                    float fontSize = (value / 100.0f) + 0.5f;
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            _frontPageBodyTextFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, "#frontDesc/FONT-FAMILY", websettings.FrontPageBodyTextFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _frontPageBodyTextFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#frontDesc/COLOR", websettings.FrontPageBodyTextFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Link size, family and color each apply to two selectors at once, so links in the
            // .work area and in #DogPedigree always share the same style.
            cssElements.Clear();
            cssElements.Add(".work a/FONT-SIZE");
            cssElements.Add("#DogPedigree a/FONT-SIZE");
            // Uses the body-text pixel formula, value/10 plus 2 truncated, so 80 gives 10px.
            _linkTextFontSize = new BindableMultiElement<int>(ElementType.Css, cssElements, websettings.LinkTextFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 2;
                    return string.Format("{0}px", (int)fontSize);
                });

            cssElements.Clear();
            cssElements.Add(".work a/FONT-FAMILY");
            cssElements.Add("#DogPedigree a/FONT-FAMILY");
            _linkTextFont = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, cssElements, websettings.LinkTextFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            cssElements.Clear();
            cssElements.Add(".work a/COLOR");
            cssElements.Add("#DogPedigree a/COLOR");
            _linkTextFontColor = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, cssElements, websettings.LinkTextFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Pedigree link size and family also cover the .male and .female classes. The color
            // binding further down covers only #pedigree a.
            cssElements.Clear();
            cssElements.Add("#pedigree a/FONT-SIZE");
            cssElements.Add(".male/FONT-SIZE");
            cssElements.Add(".female/FONT-SIZE");
            _pedigreepagedogLinkFontSize = new BindableMultiElement<int>(ElementType.Css, cssElements, websettings.PedigreePageLinkTextFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 2;
                    return string.Format("{0}px", (int)fontSize);
                });

            cssElements.Clear();
            cssElements.Add("#pedigree a/FONT-FAMILY");
            cssElements.Add(".male/FONT-FAMILY");
            cssElements.Add(".female/FONT-FAMILY");
            _pedigreepagedogLinkFont = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, cssElements, websettings.PedigreePageLinkTextFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _pedigreepagedogLinkFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#pedigree a/COLOR", websettings.PedigreePageLinkTextFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Front-page dog link size is value/100em with no offset, so 90 gives 0.9em. Because
            // the selector is #frontDesc a and em is relative to the parent, the rendered size is
            // multiplied by the #frontDesc size set above.
            _frontpagedogLinkFontSize = new BindableElement<int>(ElementType.Css, "#frontDesc a/FONT-SIZE", websettings.FrontPageLinkTextFontSize,
                value =>
                {
                    float fontSize = value / 100.0f;
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            _frontpagedogLinkFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, "#frontDesc a/FONT-FAMILY", websettings.FrontPageLinkTextFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _frontpagedogLinkFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#frontDesc a/COLOR", websettings.FrontPageLinkTextFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Selected-menu font and color cover four selectors: the current top-level item,
            // hovered top-level items, the current submenu item and hovered submenu items.
            cssElements.Clear();
            cssElements.Add("#nav li.current a.head/FONT-FAMILY");
            cssElements.Add("#nav li a:hover/FONT-FAMILY");
            cssElements.Add("#nav li.current ul li.current a/FONT-FAMILY");
            cssElements.Add("#nav li ul li a:hover/FONT-FAMILY");
            _selectedMenuTextFont = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, cssElements, websettings.SelectedMenuLinkFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            cssElements.Clear();
            cssElements.Add("#nav li.current a.head/COLOR");
            cssElements.Add("#nav li a:hover/COLOR");
            cssElements.Add("#nav li.current ul li.current a/COLOR");
            cssElements.Add("#nav li ul li a:hover/COLOR");
            _selectedMenuTextFontColor = new BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, cssElements, websettings.SelectedMenuLinkFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Selected top-level links use the menu heading formula, value/100 plus 0.15em, so
            // they match the normal heading size when both settings are equal.
            cssElements.Clear();
            cssElements.Add("#nav li.current a.head/FONT-SIZE");
            cssElements.Add("#nav li a:hover/FONT-SIZE");
            _selectedMenuTextFontSize = new BindableMultiElement<int>(ElementType.Css, cssElements, websettings.SelectedMenuLinkFontSize,
                value =>
                {
                    float fontSize = (value / 100.0f + 0.15f);
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            // Submenu links sit inside #nav ul, whose size is already MenuFontSize/100em. Dividing
            // by that factor lands the link at SelectedMenuLinkFontSize/100 of the #nav size. For
            // example, selected 120 and menu 80 give 1.2/0.8 = 1.5em, which inside a 0.8em list
            // renders at 1.2em.
            cssElements.Clear();
            cssElements.Add("#nav li.current ul li.current a/FONT-SIZE");
            cssElements.Add("#nav li ul li a:hover/FONT-SIZE");
            _selectedMenuTextFontSize2 = new BindableMultiElement<int>(ElementType.Css, cssElements, websettings.SelectedMenuLinkFontSize,
                value =>
                {
                    // MenuFontSize is read from websettings each time the lambda runs, not
                    // captured once. It must be nonzero, or the float division yields infinity.
                    float fontSize = ((float)value / 100.0f) / ((float)websettings.MenuFontSize.Value / 100.0f);
                    return string.Format(CultureInfo.InvariantCulture, "{0}em", fontSize);
                });

            // Journal bindings target .work2 and #JournalDateTimeCSS rather than .work. Link size
            // uses the body formula, so 100 gives 12px.
            _journalpagelinkTextFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, ".work2 span a/COLOR", websettings.JournalLinkFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            _journalpagelinkTextFontSize = new BindableElement<int>(ElementType.Css, ".work2 span a/FONT-SIZE", websettings.JournalLinkFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 2;
                    return string.Format("{0}px", (int)fontSize);
                });

            _journalpagelinkTextFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, ".work2 span a/FONT-FAMILY", websettings.JournalLinkFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _journalpagesubjectTextFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, ".work2 h1/COLOR", websettings.JournalTitleFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Journal title size is value/10 plus 4, truncated, so 100 gives 14px.
            _journalpagesubjectTextFontSize = new BindableElement<int>(ElementType.Css, ".work2 h1/FONT-SIZE", websettings.JournalTitleFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 4;
                    return string.Format("{0}px", (int)fontSize);
                });

            _journalpagesubjectTextFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, ".work2 h1/FONT-FAMILY", websettings.JournalTitleFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _journalpagedateTextFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, "#JournalDateTimeCSS p/COLOR", websettings.JournalDateFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Journal date size is value/10 plus 1, so 100 gives 11px, the smallest offset of the
            // journal sizes.
            _journalpagedateTextFontSize = new BindableElement<int>(ElementType.Css, "#JournalDateTimeCSS p/FONT-SIZE", websettings.JournalDateFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 1;
                    return string.Format("{0}px", (int)fontSize);
                });

            _journalpagedateTextFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, "#JournalDateTimeCSS p/FONT-FAMILY", websettings.JournalDateFont,
                value =>
                {
                    return GetFontFamily(value);
                });

            _journalpageentryTextFontColor = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color>(ElementType.Css, ".work2 span/COLOR", websettings.JournalEntryFontColor,
                value =>
                {
                    return GetFontColor((KnownColor)value);
                });

            // Entry text size uses value/10 plus 2, the same as journal links, so 100 gives 12px.
            _journalpageentryTextFontSize = new BindableElement<int>(ElementType.Css, ".work2 span/FONT-SIZE", websettings.JournalEntryFontSize,
                value =>
                {
                    float fontSize = value / 10.0f + 2;
                    return string.Format("{0}px", (int)fontSize);
                });

            _journalpageentryTextFont = new BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font>(ElementType.Css, ".work2 span/FONT-FAMILY", websettings.JournalEntryFont,
                value =>
                {
                    return GetFontFamily(value);
                });
        }

        #region Helper method

        /// <summary>
        /// Builds #rrggbb from red, green and blue in that order, padding one-digit hex to two.
        /// Convert.ToString with base 16 gives lowercase digits. For example, R 255, G 8, B 0 give
        /// ff, 08 and 00, so #ff0800. Alpha only selects the marker: A of 0, as for
        /// KnownColor.Transparent, returns default-data, and any other alpha is dropped.
        /// </summary>
        static string GetColorInHex(byte A, byte R, byte G, byte B)
        {
            byte[] values = { R, G, B };
            string htmlColor = "#";
            // The alpha test comes before any hex is built, so a transparent color never produces
            // a partial string.
            if (A == 0)
            {
                return "default-data";
            }
            foreach (byte b in values)
            {
                string hexValue = Convert.ToString(b, 16);
                if (hexValue.Length == 1)
                {
                    htmlColor += "0" + hexValue;
                }
                else
                {
                    htmlColor += hexValue;
                }
            }
            return htmlColor;
        }

        /// <summary>
        /// Gets the ARGB bytes of a KnownColor through System.Drawing and hands them to
        /// GetColorInHex. For system colors such as ControlText, the bytes come from the current
        /// system settings.
        /// </summary>
        static string GetFontColor(KnownColor kc)
        {
            Color c = Color.FromKnownColor(kc);
            return GetColorInHex(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// Returns a CSS font-family list: the chosen family, quoted except Lucida Grande, followed
        /// by the fallbacks sans-serif and monospace. For example, Arial gives "Arial", sans-serif,
        /// monospace.
        /// </summary>
        static string GetFontFamily(MultipleDogsPerPageTemplateWebSiteSettings.Font f)
        {
            StringBuilder fontFamily = new StringBuilder();
            switch (f)
            {
                // Font.Default returns the marker directly, with no fallbacks.
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Default:
                    return "default-data";
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Arial:
                    fontFamily.Append("\"Arial\", ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.CourierNew:
                    fontFamily.Append("\"Courier New\", ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.LucidaGrande:
                    fontFamily.Append("Lucida Grande, ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.TimesNewRoman:
                    fontFamily.Append("\"Times New Roman\", ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.TrebuchetMS:
                    fontFamily.Append("\"Trebuchet MS\", ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Verdana:
                    fontFamily.Append("\"Verdana\", ");
                    break;
                case MultipleDogsPerPageTemplateWebSiteSettings.Font.Georgia:
                    fontFamily.Append("\"Georgia\", ");
                    break;

            }
            // An enum value with no case reaches this line with an empty builder, so the result is
            // just sans-serif, monospace.
            fontFamily.Append("sans-serif, monospace");
            return fontFamily.ToString();

        }
        #endregion

        #region Variable Declaration

        /// <summary>
        /// The settings object that supplies every bound value. The constructor and SetEntity set
        /// it, and GetEntity returns it.
        /// </summary>
        private MultipleDogsPerPageTemplateWebSiteSettings websettings;
        /// <summary>
        /// Each binding field is assigned only in UpdateWebSiteSettings and disposed in
        /// UnRegisterEvents, so a new field needs code in both places.
        /// </summary>
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _backgroundColor;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _menuFontColor;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _titleFontColor;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _titleFont;
        /// <summary>
        /// BindableMultiElement fields are built from a list of selector keys instead of a single
        /// key.
        /// </summary>
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _bodyTextFont;
        private BindableElement<int> _titleFontSize;
        private BindableElement<Alignment> _titleAlignment;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _dogTitleFont;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _dogTitleFontColor;

        private BindableElement<int> _dogTitleFontSize;
        private BindableElement<bool> _displayDOB;
        private BindableElement<bool> _displayDOD;
        private BindableElement<bool> _displayOffspring;
        private BindableElement<bool> _displayParents;
        private BindableElement<bool> _displayBreeders;
        private BindableElement<bool> _displayOwners;
        private BindableElement<int> _bodyTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _frontPageBodyTextFont;
        private BindableElement<int> _frontPageBodyTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _frontPageBodyTextFontColor;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _linkTextFont;
        private BindableMultiElement<int> _linkTextFontSize;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _linkTextFontColor;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _menuFont;
        private BindableElement<int> _menuFontSize;
        private BindableElement<int> _menuListFontSize;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _bodyTextFontColor;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _selectedMenuTextFont;
        private BindableMultiElement<int> _selectedMenuTextFontSize;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _selectedMenuTextFontColor;
        private BindableMultiElement<int> _selectedMenuTextFontSize2;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _frontpagedogLinkFont;
        private BindableElement<int> _frontpagedogLinkFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _frontpagedogLinkFontColor;
        private BindableMultiElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _pedigreepagedogLinkFont;
        private BindableMultiElement<int> _pedigreepagedogLinkFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _pedigreepagedogLinkFontColor;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _journalpagelinkTextFontColor;
        private BindableElement<int> _journalpagelinkTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _journalpagelinkTextFont;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _journalpagesubjectTextFontColor;
        private BindableElement<int> _journalpagesubjectTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _journalpagesubjectTextFont;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _journalpagedateTextFontColor;
        private BindableElement<int> _journalpagedateTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _journalpagedateTextFont;

        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Color> _journalpageentryTextFontColor;
        private BindableElement<int> _journalpageentryTextFontSize;
        private BindableElement<MultipleDogsPerPageTemplateWebSiteSettings.Font> _journalpageentryTextFont;

        /// <summary>
        /// Public field for the kennel-information handler that DisplayWebPage creates. It is null
        /// before the first display and after UnRegisterEvents.
        /// </summary>
        public IPageHandler _kennelInformationWizardHandler; 
        #endregion
    }
}
