/*
 * Turns the website style settings into CSS text for the site stylesheet and keeps that text bound
 * to the settings while the settings page is open. DisplayWebPage loads the settings page, creates
 * and updates a kennel information handler, then calls Update, which builds one binding per
 * setting, or per group of stylesheet paths, in UpdateWebSiteSettings. Each binding's delegate
 * maps a setting value to CSS: sizes are the stored number divided by ten plus a per-rule offset,
 * colours go through KnownColor to "#rrggbb", and fonts become a quoted family list.
 * UnRegisterEvents disposes the bindings and releases the kennel handler, so it belongs after
 * DisplayWebPage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Drawing;
using DalmeTia.KennelKeeper.DataModel;
using System.Web;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Wizard page that binds each website style setting to a rule in the site stylesheet. Each
	/// binding turns a setting value into CSS text, and the page names the stylesheet to upload.
	/// </summary>
	public class WebSiteSettingsWizardHandler : DefaultPageHandler, IPageHandler
	{
		/// <summary>
		/// The settings entity that every binding reads its values from. The constructor sets it
		/// from the data store and SetEntity replaces it, and it must not be null when Update runs,
		/// because each binding dereferences it.
		/// </summary>
		private MenuBasedCategorizationWebSiteSettings websettings;

        /// <summary>
        /// Starts from the settings held in the shared data store. SetEntity can replace them
        /// later.
        /// </summary>
        public WebSiteSettingsWizardHandler(IWizard wiz)
        {
            // Reading the store here means a handler that is shown without any SetEntity call
            // still styles the current site settings.
            websettings = MenuBasedCategorizationDataStore.WebSiteSettings;
            
            // Starting at null is what lets UnRegisterEvents tell whether DisplayWebPage has
            // created the kennel information handler.
            _kennelInformationWizardHandler = null;
        }

        /// <summary>
        /// Navigation comes first, then the kennel handler, then this page's bindings.
        /// </summary>
        public override DisplayWebPageResult  DisplayWebPage()
        {
            // The kennel information handler is created and updated before this page's own
            // bindings are built. UnRegisterEvents releases it again.
            updateWeb.GoToUrl("websiteSettings.html");
            // A fresh handler is created on each display, and this is the instance that
            // UnRegisterEvents later releases.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();
            // Success is returned unconditionally. A failure while building the bindings surfaces
            // as an exception from Update, not as a different result.
            return DisplayWebPageResult.Success;
        }
        #region IPageHandler Members

        /// <summary>
        /// Disposes every binding built by UpdateWebSiteSettings. Update must have run first,
        /// because these fields stay null until then and Dispose would throw on them.
        /// </summary>
        public override void UnRegisterEvents()
        {
            // The bindings are disposed one by one with no null checks, so an exception from the
            // first field that is still null stops every later Dispose, including the kennel
            // handler release at the end.
            _backgroundColor.Dispose();
            _menuFont.Dispose();
            _menuFontColor.Dispose();
            _titleFont.Dispose();
            _bodyTextFont.Dispose();
            _titleFontSize.Dispose();
            _titleAlignment.Dispose();
            _menuAlignment.Dispose();
            _dogTitleFont.Dispose();
            _dogTitleFontColor.Dispose();
            _dogTitleFontSize.Dispose();
            _dogLinkFont.Dispose();
            _dogLinkFontColor.Dispose();
            _dogLinkFontSize.Dispose();
            // The six display flags are released together. Each was bound to the DISPLAY property
            // of one detail paragraph on the dog page.
            _displayDOB.Dispose();
            _displayDOD.Dispose();
            _displayOffspring.Dispose();
            _displayParents.Dispose();
            _displayBreeders.Dispose();
            _displayOwners.Dispose();

            // Colour and size bindings for the title, menu and body text follow the ones above;
            // their order here does not have to match the order of creation.
            _titleFontColor.Dispose();
            _menuFontSize.Dispose(); 
            _bodyTextFontSize.Dispose();
            _bodyTextFontColor.Dispose();

            // These three are multi-element bindings, each covering both #websiteDesc and its
            // paragraphs.
            _frontPageBodyTextFont.Dispose();
            _frontPageBodyTextFontSize.Dispose();
            _frontPageBodyTextFontColor.Dispose();

            // Category description text bindings, all bound to #catDesc.
            _categoryBodyTextFont.Dispose();
            _categoryBodyTextFontSize.Dispose();
            _categoryBodyTextFontColor.Dispose();

            // Category page dog list headings, bound to .portfolio2 h4.
            _categoryBodyDogListFontSize.Dispose();
            _categoryBodyDogListFont.Dispose();
            _categoryBodyDogListFontColor.Dispose();

            // Category page links, bound to .portfolio2 a.
            _categoryBodyLinkFontSize.Dispose();
            _categoryBodyLinkFont.Dispose();
            _categoryBodyLinkColor.Dispose();

            // Category page title, bound to .portfolio2 h1.
            _categoryBodyTitleSize.Dispose();
            _categoryBodyTitleFont.Dispose();
            _categoryBodyTitleColor.Dispose();

            // Sidebar headings, bound to #sidebar h3.
            _sidebarSize.Dispose();
            _sidebarFont.Dispose();
            _sidebarColor.Dispose();

            // Sidebar list links, bound to #sidebar a.
            _sidebarListSize.Dispose();
            _sidebarListFont.Dispose();
            _sidebarListColor.Dispose();

            // Front page dog links inside #websiteDesc.
            _frontpagedogLinkFont.Dispose();
            _frontpagedogLinkFontColor.Dispose();
            _frontpagedogLinkFontSize.Dispose();

            // Pedigree bindings are multi-element ones that cover the pedigree links, and for font
            // and size also the .male and .female rules.
            _pedigreepagedogLinkFont.Dispose();
            _pedigreepagedogLinkFontColor.Dispose();
            _pedigreepagedogLinkFontSize.Dispose();

            // Twelve journal bindings, three each for links, subject, date and entry text.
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


            // The kennel information handler only exists after DisplayWebPage, so it may still be
            // null here.
            if (_kennelInformationWizardHandler != null)
            {
                // The kennel handler releases its own registrations before the reference is
                // dropped, so the next display starts from a new instance.
                _kennelInformationWizardHandler.UnRegisterEvents();
                _kennelInformationWizardHandler = null;
            }
        }

        /// <summary>
        /// Update is the only path that builds the bindings, and DisplayWebPage calls it as its
        /// last step. Each call assigns new binding objects to every field.
        /// </summary>
        public override void Update()
        {
            // Reads websettings, so the entity from the constructor or from SetEntity must be in
            // place before this call.
            UpdateWebSiteSettings();
        }

        public override void SetEntity(IEntity e)
        {
            // Anything other than MenuBasedCategorizationWebSiteSettings leaves websettings null.
            // The next Update then fails on the first setting it reads.
            websettings = e as MenuBasedCategorizationWebSiteSettings;
        }

        public override IEntity GetEntity()
        {
            // Returns whatever the constructor or SetEntity last stored. That is null after
            // SetEntity was given another entity type.
            return websettings;
        }

        public override bool Equals(IPageHandler iPageHandler) 
        {
            // A null handler never counts as this page.
            if (iPageHandler == null)
                return false;
            // Only this page type counts as equal. The split-up settings pages derive from this
            // class, so the plain type test alone would match them too.
            if (!(iPageHandler is WebSiteSettingsWizardHandler))
                return false;
            //Don't want an exact match, if iPageHandler is one of the
            //split up WebSiteSettingsWizardHandlers, return false.
            if ((iPageHandler is WebSiteSettingsStartPageWizardHandler) ||
               (iPageHandler is WebSiteSettingsCategoryListWizardHandler) ||
               (iPageHandler is WebSiteSettingsPedigreeWizardHandler) ||
               (iPageHandler is WebSiteSettingsJournalWizardHandler))
                return false;
            // Reached only by a plain WebSiteSettingsWizardHandler or by a subclass that is not
            // one of the four named above.
            return true;
        }
        
        public override bool ForceUpdate()
        {
            // Returning false never asks the caller to force an update of this page.
            return false;
        }
        #endregion

        /// <summary>
        /// Rebuilds every binding from the current settings. Each binding pairs a
        /// "selector/PROPERTY" path in the stylesheet with one setting and a delegate that returns
        /// the CSS value text.
        /// </summary>
        private void UpdateWebSiteSettings()
        {
            // This one list is reused for every multi-selector binding. It is cleared before each
            // group so that no group picks up paths from the group before it.
            List<string> elementName = new List<string>();

            // The background colour is the only one that calls GetColorInHex directly. The text it
            // produces is the same that GetFontColor would return for the same KnownColor.
            _backgroundColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"BODY/BACKGROUND-COLOR", websettings.BackgroundColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        // The settings colour enum is cast straight to KnownColor, so its values
                        // must line up with KnownColor. A fully transparent colour becomes the
                        // "default-data" marker instead of a hex value.
                        Color color = Color.FromKnownColor((KnownColor)value);
                        return GetColorInHex(color.A, color.R, color.G, color.B);
                    }
                    );

            // The menu font covers both the top menu and its submenus, so one setting writes two
            // FONT-FAMILY paths.
            elementName.Clear();
            elementName.Add(@"#nav/FONT-FAMILY");
            elementName.Add(@"#nav li ul/FONT-FAMILY");
            _menuFont = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                elementName, websettings.MenuFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );

            // Only the links inside #nav take the menu colour. The submenu list gets no separate
            // colour path in this method.
            _menuFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#nav a/COLOR", websettings.MenuFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        // The Color setting is cast to KnownColor as for the background.
                        // GetFontColor then gives "#rrggbb", or "default-data" when that known
                        // colour has zero alpha.
                        return GetFontColor((KnownColor)value);
                    }
                    );

            //Title Font 
            _titleFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#header h2/COLOR", websettings.TitleFontColor,
                 delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );
            _menuFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#nav/FONT-SIZE", websettings.MenuFontSize,
                    delegate(int value)
                    {
                        // Sizes are the stored value divided by 10 plus a fixed offset, truncated
                        // to whole pixels. For example, 35 gives 3.5 + 6 = 9.5, which becomes
                        // "9px".
                        float point = (value / 10F) + 6F;
                        // No range check is made. A value of 0 gives "6px", and -70 gives -7 + 6 =
                        // -1, written as "-1px".
                        return string.Format("{0}px", (int)point);
                    }
                    );

            // The submenu uses the same MenuFontSize setting as the main menu but with a smaller
            // offset. A value of 35 gives "7px" here and "9px" for #nav.
            _menuListFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#nav li ul/FONT-SIZE", websettings.MenuFontSize,
                    delegate(int value)
                    {
                        float point = (value / 10F) + 4F;
                        return string.Format("{0}px", (int)point);
                    }
                    );

            // The title font and the title colour and size below all target #header h2, so the
            // three settings style the same heading.
            _titleFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#header h2/FONT-FAMILY", websettings.TitleFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );

            _titleFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#header h2/FONT-SIZE", websettings.TitleFontSize,
                    delegate(int value)
                    {
                        // The title offset is much larger, so a value of 100 gives 10 + 44 =
                        // "54px".
                        float point = (value / 10F) + 44F;
                        return string.Format("{0}px", (int)point);
                    }
                    );

            //BodyText
            _bodyTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio p/FONT-SIZE", websettings.BodyTextFontSize,
                    delegate(int value)
                    {
                        // Body text in .portfolio paragraphs uses the +3 offset, so 35 gives 6.5,
                        // written as "6px".
                        float point = (value / 10F) + 3F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Every font delegate defers to GetFontFamily, so Default writes "default-data" into
            // the rule instead of a family list.
            _bodyTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio p/FONT-FAMILY", websettings.BodyTextFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            // Body text colour goes through the same KnownColor cast and hex conversion as every
            // other colour binding.
            _bodyTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio p/COLOR", websettings.BodyTextFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

            //Category Page Body Text
            _categoryBodyTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#catDesc/FONT-SIZE", websettings.CategoryPageBodyTextFontSize,
                    delegate(int value)
                    {
                        // The category description uses the same +3 offset as the body text, so
                        // equal setting values give equal sizes. For example, 50 gives 5 + 3 =
                        // "8px".
                        float point = (value / 10F) + 3F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Category description font, written to #catDesc like its size and colour.
            _categoryBodyTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#catDesc/FONT-FAMILY", websettings.CategoryPageBodyTextFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _categoryBodyTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#catDesc/COLOR", websettings.CategoryPageBodyTextFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

           

            //Cat Body  CSS
            _categoryBodyDogListFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h4/FONT-SIZE", websettings.CategoryDogListSize,
                    delegate(int value)
                    {
                        // Dog list headings on the category page use the +6 offset, so 35 gives
                        // 9.5, written as "9px".
                        float point = (value / 10F) + 6F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // The font and colour of the category dog list share the .portfolio2 h4 selector with
            // the size above.
            _categoryBodyDogListFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h4/FONT-FAMILY", websettings.CategoryDogListFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _categoryBodyDogListFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h4/COLOR", websettings.CategoryDogListColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );


            _categoryBodyLinkFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 a/FONT-SIZE", websettings.CategoryLinkSize,
                    delegate(int value)
                    {
                        // Category page links use the +4 offset, so 52 gives 5.2 + 4 = 9.2,
                        // written as "9px".
                        float point = (value / 10F) + 4F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Category link font and colour share the .portfolio2 a selector with the size above.
            _categoryBodyLinkFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 a/FONT-FAMILY", websettings.CategoryLinkFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _categoryBodyLinkColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 a/COLOR", websettings.CategoryLinkColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );


            _sidebarSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar h3/FONT-SIZE", websettings.SidebarFontSize,
                    delegate(int value)
                    {
                        // A sidebar heading value of 35 gives 3.5 + 10, truncated to "13px".
                        float point = (value / 10F) + 10F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Sidebar heading font and colour go to #sidebar h3, the same rule as the heading
            // size.
            _sidebarFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar h3/FONT-FAMILY", websettings.SidebarFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _sidebarColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar h3/COLOR", websettings.SidebarFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

            _sidebarListSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar a/FONT-SIZE", websettings.SidebarListSize,
                    delegate(int value)
                    {
                        // Integer division here, so a value of 35 gives 3 + 4 = "7px". A value of
                        // 39 also gives "7px", because the remainder is dropped before the offset
                        // is added.
                        int point = (value / 10) + 4;
                        return string.Format("{0}px", point);
                    }
                    );
            // Sidebar list font and colour go to the #sidebar a rule, separate from the sidebar
            // headings.
            _sidebarListFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar a/FONT-FAMILY", websettings.SidebarListFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _sidebarListColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#sidebar a/COLOR", websettings.SidebarListColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );


            _categoryBodyTitleSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h1/FONT-SIZE", websettings.CategoryTitleSize,
                    delegate(int value)
                    {
                        // A value of 35 gives 3 + 14 = "17px".
                        int point = (value / 10) + 14;
                        // For values of zero and above, this integer form gives the same pixel
                        // count as the float form with the same offset. The two differ only below
                        // zero: -5 gives 0 + 14 = "14px" here, but -0.5 + 14 = 13.5 truncated to
                        // "13px" by the float form.
                        return string.Format("{0}px", point);
                    }
                    );
            // The category title font and colour use .portfolio2 h1, the same rule as the title
            // size.
            _categoryBodyTitleFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h1/FONT-FAMILY", websettings.CategoryTitleFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _categoryBodyTitleColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".portfolio2 h1/COLOR", websettings.CategoryTitleColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );
            _titleAlignment = new BindableElement<Alignment>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#header h2/TEXT-ALIGN", websettings.TitleAlignment,
                    delegate(Alignment value)
                    {
                        // The enum name is lowercased to form the CSS text-align keyword, so Left
                        // becomes "left".
                        return value.ToString().ToLower();
                    }
                    );

            // Menu alignment is expressed as the RIGHT offset of #nav rather than as text-align.
            _menuAlignment = new BindableElement<Alignment>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#nav/RIGHT", websettings.MenuAlignment,
                    delegate(Alignment value)
                    {
                        // Any alignment other than Left or Right, including any value added to the
                        // enum later, falls back to "510px".
                        string strValue = "510px";
                        // Left places the menu 233px from the right edge of its container, and
                        // Right places it flush at 0px.
                        if (value == Alignment.Left)
                            strValue = "233px";
                        else if (value == Alignment.Right)
                            strValue = "0px";
                        return strValue;
                    }
                    );

            //The dogs
            _dogTitleFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#dogTitleCSS h1/FONT-FAMILY", websettings.DogTitleFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        // Dog page title font, bound to #dogTitleCSS h1 together with the title
                        // colour and size below.
                        return GetFontFamily(value);
                    }
                    );
            _dogTitleFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#dogTitleCSS h1/COLOR", websettings.DogTitleFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );
            _dogTitleFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#dogTitleCSS h1/FONT-SIZE", websettings.DogTitleFontSize,
                    delegate(int value)
                    {
                        // Integer division, so a value of 35 gives "17px" for the dog title.
                        int point = (value / 10) + 14;
                        return string.Format("{0}px", point);
                    }
                    );

            // The dog link settings style both the description links and the pedigree paragraph on
            // the dog page.
            elementName.Clear();
            // Both paths take the same value, so the links and the pedigree paragraph in
            // .descripcion always share one font.
            elementName.Add(@".descripcion a/FONT-FAMILY");
            elementName.Add(@".descripcion p#DogPedigree/FONT-FAMILY");
            _dogLinkFont = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.DogLinkFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );

            elementName.Clear();
            // The colour pair mirrors the font pair above, for the same two .descripcion rules.
            elementName.Add(@".descripcion a/COLOR");
            elementName.Add(@".descripcion p#DogPedigree/COLOR");
            _dogLinkFontColor = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.DogLinkFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

            elementName.Clear();
            elementName.Add(@".descripcion a/FONT-SIZE");
            elementName.Add(@".descripcion p#DogPedigree/FONT-SIZE");
            _dogLinkFontSize = new BindableMultiElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.DogLinkFontSize,
                    delegate(int value)
                    {
                        // A value of 35 gives 3.5 + 3, truncated to "6px".
                        float point = (value / 10F) + 3F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Front page dog links are styled separately from the #websiteDesc body text. Each of
            // these three bindings writes only the a rule.
            _frontpagedogLinkFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#websiteDesc a/FONT-FAMILY", websettings.FrontPageDogLinkFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            _frontpagedogLinkFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#websiteDesc a/COLOR", websettings.FrontPageDogLinkFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );
            // The +3 offset matches the dog page links, so 120 gives 12 + 3 = "15px".
            _frontpagedogLinkFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @"#websiteDesc a/FONT-SIZE", websettings.FrontPageDogLinkFontSize,
                    delegate(int value)
                    {
                        float point = (value / 10F) + 3F;
                        return string.Format("{0}px", (int)point);
                    }
                    );
            // Pedigree fonts also cover the .male and .female rules.
            elementName.Clear();
            elementName.Add(@"#pedigree a/FONT-FAMILY");
            elementName.Add(@"#pedigree span a/FONT-FAMILY");
            elementName.Add(@".male/FONT-FAMILY");
            elementName.Add(@".female/FONT-FAMILY");
            _pedigreepagedogLinkFont = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.PedigreePageDogLinkFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );

            // Only the two pedigree link paths are listed for colour.
            elementName.Clear();
            // Pedigree colour leaves the .male and .female rules to the stylesheet's own values,
            // because only the link paths are listed here.
            elementName.Add(@"#pedigree span a/COLOR");
            elementName.Add(@"#pedigree a/COLOR");
            _pedigreepagedogLinkFontColor = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.PedigreePageDogLinkFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

            // Pedigree size covers the link rules plus the .male and .female rules.
            elementName.Clear();
            elementName.Add(@"#pedigree span a/FONT-SIZE");
            elementName.Add(@"#pedigree a/FONT-SIZE");
            elementName.Add(@".male/FONT-SIZE");
            elementName.Add(@".female/FONT-SIZE");
            _pedigreepagedogLinkFontSize = new BindableMultiElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.PedigreePageDogLinkFontSize,
                    delegate(int value)
                    {
                        // The +3 offset matches the other dog link sizes, so 35 gives "6px" on all
                        // four pedigree paths.
                        float point = (value / 10F) + 3F;
                        return string.Format("{0}px", (int)point);
                    }
                    );

            _displayDOB = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#DOB/DISPLAY", websettings.ShowDob,
                    delegate(Boolean value)
                    {
                        // Each Show flag maps to CSS display. True gives "block" and false gives
                        // "none", which hides that detail on the dog page.
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );
            // Date of death follows the same true-to-block and false-to-none rule as the date of
            // birth.
            _displayDOD = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#DOD/DISPLAY", websettings.ShowDod,
                    delegate(Boolean value)
                    {
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );
            // The offspring paragraph is shown or hidden by ShowOffspring.
            _displayOffspring = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#offDisp/DISPLAY", websettings.ShowOffspring,
                    delegate(Boolean value)
                    {
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );
            // The parents paragraph is shown or hidden by ShowParents.
            _displayParents = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#parDisp/DISPLAY", websettings.ShowParents,
                    delegate(Boolean value)
                    {
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );
            // The breeders paragraph is shown or hidden by ShowBreeders.
            _displayBreeders = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#bred/DISPLAY", websettings.ShowBreeders,
                    delegate(Boolean value)
                    {
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );
            // The owners paragraph is shown or hidden by ShowOwners.
            _displayOwners = new BindableElement<bool>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, @".descripcion p#owned/DISPLAY", websettings.ShowOwners,
                    delegate(Boolean value)
                    {
                        string strValue = "none";
                        if (value)
                            strValue = "block";
                        return strValue;
                    }
                    );

            // The front page size applies to both the #websiteDesc container and its paragraphs,
            // so the two always carry the same size.
            elementName.Clear();
            elementName.Add(@"#websiteDesc/FONT-SIZE");
            elementName.Add(@"#websiteDesc p/FONT-SIZE");
            _frontPageBodyTextFontSize = new BindableMultiElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single, elementName, websettings.FrontPageBodyTextFontSize,
                    delegate(int value)
                    {
                        // Integer division, so a value of 35 gives 3 + 3 = "6px".
                        int point = (value / 10) + 3;
                        return string.Format("{0}px", point);
                    }
                    );

            elementName.Clear();
            // The front page font follows the same two paths as its size, the container and its
            // paragraphs.
            elementName.Add(@"#websiteDesc/FONT-FAMILY");
            elementName.Add(@"#websiteDesc p/FONT-FAMILY");
            _frontPageBodyTextFont = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                elementName, websettings.FrontPageBodyTextFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );

            elementName.Clear();
            // The front page colour likewise writes both the container rule and the paragraph
            // rule.
            elementName.Add(@"#websiteDesc/COLOR");
            elementName.Add(@"#websiteDesc p/COLOR");
            _frontPageBodyTextFontColor = new BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                elementName, websettings.FrontPageBodyTextFontColor,
                    delegate(MenuBasedCategorizationWebSiteSettings.Color value)
                    {
                        return GetFontColor((KnownColor)value);
                    }
                    );

            // Journal Font
            _journalpagelinkTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
            @"#journalList span a/COLOR", websettings.JournalLinkFontColor,
            delegate(MenuBasedCategorizationWebSiteSettings.Color value)
            {
                return GetFontColor((KnownColor)value);
            }
            );
            _journalpagelinkTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#journalList span a/FONT-SIZE", websettings.JournalLinkFontSize,
                     delegate(int value)
                     {
                         // A journal link value of 35 gives 3.5 + 2, truncated to "5px".
                         float point = (value / 10F) + 2F;
                         return string.Format("{0}px", (int)point);
                     }
                    );
            _journalpagelinkTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#journalList span a/FONT-FAMILY", websettings.JournalLinkFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            // The journal subject heading is the h1 inside #journalList, and its three bindings
            // mirror the link bindings above.
            _journalpagesubjectTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
            @"#journalList h1/COLOR", websettings.JournalTitleFontColor,
            delegate(MenuBasedCategorizationWebSiteSettings.Color value)
            {
                return GetFontColor((KnownColor)value);
            }
            );
            _journalpagesubjectTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#journalList h1/FONT-SIZE", websettings.JournalTitleFontSize,
                     delegate(int value)
                     {
                         // A journal subject value of 35 gives 3.5 + 4, truncated to "7px".
                         float point = (value / 10F) + 4F;
                         return string.Format("{0}px", (int)point);
                     }
                    );
            _journalpagesubjectTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                        @"#journalList h1/FONT-FAMILY", websettings.JournalTitleFont,
                        delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                        {
                            return GetFontFamily(value);
                        }
                        );
            // Date text sits in its own #JournalDateTimeCSS block, not under #journalList.
            _journalpagedateTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
            @"#JournalDateTimeCSS p/COLOR", websettings.JournalDateFontColor,
            delegate(MenuBasedCategorizationWebSiteSettings.Color value)
            {
                return GetFontColor((KnownColor)value);
            }
            );
            _journalpagedateTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#JournalDateTimeCSS p/FONT-SIZE", websettings.JournalDateFontSize,
                     delegate(int value)
                     {
                         // The journal date has the smallest offset, so a value of 35 gives 3.5 +
                         // 1, truncated to "4px".
                         float point = (value / 10F) + 1F;
                         return string.Format("{0}px", (int)point);
                     }
                    );
            _journalpagedateTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#JournalDateTimeCSS p/FONT-FAMILY", websettings.JournalDateFont,
                    delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                    {
                        return GetFontFamily(value);
                    }
                    );
            // Entry text is the span itself, while the link bindings above target the a inside
            // that span.
            _journalpageentryTextFontColor = new BindableElement<MenuBasedCategorizationWebSiteSettings.Color>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
            @"#journalList span/COLOR", websettings.JournalEntryFontColor,
            delegate(MenuBasedCategorizationWebSiteSettings.Color value)
            {
                return GetFontColor((KnownColor)value);
            }
            );
            _journalpageentryTextFontSize = new BindableElement<int>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                    @"#journalList span/FONT-SIZE", websettings.JournalEntryFontSize,
                     delegate(int value)
                     {
                         // A journal entry value of 35 gives 3.5 + 2, truncated to "5px".
                         float point = (value / 10F) + 2F;
                         return string.Format("{0}px", (int)point);
                     }
                    );
            _journalpageentryTextFont = new BindableElement<MenuBasedCategorizationWebSiteSettings.Font>(DalmeTia.KennelKeeper.BusinessLogic.ElementType.Single,
                        @"#journalList span/FONT-FAMILY", websettings.JournalEntryFont,
                        delegate(MenuBasedCategorizationWebSiteSettings.Font value)
                        {
                            return GetFontFamily(value);
                        }
                        );
        }

        /// <summary>
        /// The stylesheet file whose rules these bindings write into.
        /// </summary>
        public override string UploadFileName
        {
            get
            {
                // Every binding path built in UpdateWebSiteSettings names a rule in this file.
                return "screen.css";
            }
        }

        /// <summary>
        /// Builds "#rrggbb" from the red, green and blue bytes and drops alpha. An alpha of zero,
        /// as for KnownColor.Transparent, returns the "default-data" marker instead.
        /// </summary>
        private static string GetColorInHex(byte A, byte R, byte G, byte B)
        {
            // The bytes are kept in red, green, blue order, which is the order they take in the
            // hex string.
            byte[] colors = new byte[] {R, G, B};
            // Built by repeated string concatenation; with only three pairs to add, no builder is
            // used.
            string strHex = "#";
            // This check comes before any hex is built, so a transparent colour never produces a
            // partial "#" string.
            if(A==0)
            {
                return "default-data";
            }
            // One pass per colour byte, three passes in all.
            foreach(byte color in colors)
            {
                // Every byte is padded to two lowercase hex digits. For example, R=255, G=10, B=0
                // gives "#ff0a00".
                string strTempColor = Convert.ToString(color, 16).PadLeft(2, '0');
                if (strTempColor.Equals("0"))
                {
                    strHex += "00";
                }
                else
                {
                    // Each pass appends exactly two characters, so every result that is not the
                    // marker has seven characters: "#" and six hex digits.
                    strHex += strTempColor;
                }
            }
            // For KnownColor.Black, with R, G and B all 0, the result is "#000000".
            return strHex;
        }

        /// <summary>
        /// Same hex conversion as the background colour, starting from a KnownColor.
        /// </summary>
        private static string GetFontColor(KnownColor kc)
        {
            // Color.FromKnownColor also resolves system colours, so a system colour gives whatever
            // the system currently uses for it.
            Color color = Color.FromKnownColor(kc);
            // KnownColor.Red has A=255, R=255, G=0 and B=0, so it comes out as "#ff0000".
            return GetColorInHex(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Turns the font choice into a CSS font-family list. Default returns the "default-data"
        /// marker; every other choice gets the quoted family name followed by generic fallbacks.
        /// </summary>
        private static string GetFontFamily(MenuBasedCategorizationWebSiteSettings.Font f)
        {
            // The builder holds at most one quoted family name before the fixed fallbacks are
            // added.
            StringBuilder sb = new StringBuilder();
            // A font value with no case here falls through to the fallbacks alone, giving
            // "sans-serif, monospace".
            switch (f)
            {
                case MenuBasedCategorizationWebSiteSettings.Font.Default:
                    // Default skips the fallbacks too, so the rule receives only the marker.
                    return "default-data";
                case MenuBasedCategorizationWebSiteSettings.Font.Arial:
                    // Each family name is quoted and followed by a comma and a space, so the
                    // fallbacks can be appended straight after it.
                    sb.Append("\"Arial\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.CourierNew:
                    sb.Append("\"Courier New\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.LucidaGrande:
                    sb.Append("\"Lucida Grande\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.TimesNewRoman:
                    // Names with spaces need the quotes to be read as one CSS family.
                    // TimesNewRoman gives "\"Times New Roman\", sans-serif, monospace".
                    sb.Append("\"Times New Roman\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.TrebuchetMS:
                    sb.Append("\"Trebuchet MS\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.Verdana:
                    sb.Append("\"Verdana\", ");
                    break;
                case MenuBasedCategorizationWebSiteSettings.Font.Georgia:
                    sb.Append("\"Georgia\", ");
                    break;
            }
            // For example, Arial gives "\"Arial\", sans-serif, monospace".
            sb.Append("sans-serif, monospace");
            // Every font choice except Default ends in the same two generic fallbacks.
            return sb.ToString();
        }

        /// <summary>
        /// Single-path colour bindings for the background, the menu links and the header title.
        /// They stay null until UpdateWebSiteSettings runs, and UnRegisterEvents disposes them.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<
            MenuBasedCategorizationWebSiteSettings.Color> _backgroundColor,
            _menuFontColor, _titleFontColor;

        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<
            MenuBasedCategorizationWebSiteSettings.Font> _titleFont, _bodyTextFont;

        /// <summary>
        /// Title size, written with the +44 offset.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _titleFontSize;
        /// <summary>
        /// Both alignment bindings read the Alignment enum. The title one writes text-align, and
        /// the menu one writes a RIGHT offset.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<Alignment> _titleAlignment, _menuAlignment;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<
            MenuBasedCategorizationWebSiteSettings.Font> _dogTitleFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<
            MenuBasedCategorizationWebSiteSettings.Color> _dogTitleFontColor;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _dogTitleFontSize;

        /// <summary>
        /// The dog link bindings are multi-element ones, because each setting writes both
        /// .descripcion rules.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<
            MenuBasedCategorizationWebSiteSettings.Font> _dogLinkFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<
            MenuBasedCategorizationWebSiteSettings.Color> _dogLinkFontColor;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<int> _dogLinkFontSize;

        /// <summary>
        /// One binding per detail paragraph on the dog page, each writing block or none.
        /// </summary>
        private BindableElement<bool> _displayDOB, _displayDOD,
            _displayOffspring, _displayParents, _displayBreeders, _displayOwners;

        /// <summary>
        /// Multi-element bindings, because each front page text setting writes both #websiteDesc
        /// and its paragraphs.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>
            _frontPageBodyTextFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<int>
            _frontPageBodyTextFontSize;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Color>
            _frontPageBodyTextFontColor;

        //Category Page Body Text 
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _categoryBodyTextFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int>
            _categoryBodyTextFontSize;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _categoryBodyTextFontColor;

        //Menu 
        private DalmeTia.KennelKeeper.BusinessLogic.BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>
            _menuFont;
        /// <summary>
        /// Both size bindings read MenuFontSize. The first writes #nav with a +6 offset, and the
        /// second writes the submenu with a +4 offset.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _menuFontSize,
            _menuListFontSize;

        //BodyText 
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _bodyTextFontSize;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _bodyTextFontColor;
        /// <summary>
        /// Public and reassigned on every DisplayWebPage, then released and set to null in
        /// UnRegisterEvents.
        /// </summary>
        public IPageHandler _kennelInformationWizardHandler;

        //Dog List
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _categoryBodyDogListFontSize;
        /// <summary>
        /// The category dog list font and colour pair with _categoryBodyDogListFontSize on
        /// .portfolio2 h4.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font> _categoryBodyDogListFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _categoryBodyDogListFontColor;

        //Category Link
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _categoryBodyLinkFontSize;
        /// <summary>
        /// The category link font and colour pair with _categoryBodyLinkFontSize on .portfolio2 a.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font> _categoryBodyLinkFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _categoryBodyLinkColor;

        //Category Title
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _categoryBodyTitleSize;
        /// <summary>
        /// The category title font and colour pair with _categoryBodyTitleSize on .portfolio2 h1.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font> _categoryBodyTitleFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _categoryBodyTitleColor;

        //Sidebar Title
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _sidebarSize;
        /// <summary>
        /// Sidebar heading font and colour, paired with _sidebarSize on #sidebar h3.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font> _sidebarFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _sidebarColor;

        //Sidebar List
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<int> _sidebarListSize;
        /// <summary>
        /// Sidebar list font and colour, paired with _sidebarListSize on #sidebar a.
        /// </summary>
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Font> _sidebarListFont;
        private DalmeTia.KennelKeeper.BusinessLogic.BindableElement<MenuBasedCategorizationWebSiteSettings.Color> _sidebarListColor;

        //Front Page Dog Link
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _frontpagedogLinkFont;
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _frontpagedogLinkFontColor;
        /// <summary>
        /// Front page dog link size, written with the +3 offset to #websiteDesc a.
        /// </summary>
        private BindableElement<int> _frontpagedogLinkFontSize;

        //Pedigree Dog Link
        private BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Font>
            _pedigreepagedogLinkFont;
        private BindableMultiElement<MenuBasedCategorizationWebSiteSettings.Color>
            _pedigreepagedogLinkFontColor;
        /// <summary>
        /// Pedigree size binding covering four paths: the two link rules, .male and .female.
        /// </summary>
        private BindableMultiElement<int> _pedigreepagedogLinkFontSize;

        //Journal Page Link
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _journalpagelinkTextFontColor;
        /// <summary>
        /// Journal link size, written with the +2 offset.
        /// </summary>
        private BindableElement<int> _journalpagelinkTextFontSize;
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _journalpagelinkTextFont;

        //Journal Page Subject
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _journalpagesubjectTextFontColor;
        /// <summary>
        /// Journal subject size, written with the +4 offset.
        /// </summary>
        private BindableElement<int> _journalpagesubjectTextFontSize;
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _journalpagesubjectTextFont;

        //Journal Page Date
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _journalpagedateTextFontColor;
        /// <summary>
        /// Journal date size, written with the +1 offset, the smallest of the journal rules.
        /// </summary>
        private BindableElement<int> _journalpagedateTextFontSize;
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _journalpagedateTextFont;

        //Journal Page Entry
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Color>
            _journalpageentryTextFontColor;
        /// <summary>
        /// Journal entry size, written with the +2 offset, the same as the journal links.
        /// </summary>
        private BindableElement<int> _journalpageentryTextFontSize;
        private BindableElement<MenuBasedCategorizationWebSiteSettings.Font>
            _journalpageentryTextFont;
    }
}
