/*
 * Maps the categorized template's website settings onto CSS properties for the settings page.
 * UpdateWebSiteSettings builds one bindable object per group of CSS properties. Each one pairs an
 * ElementType.WebSiteSettings tag, one or more "selector/PROPERTY" keys and a settings value with
 * a lambda that turns that value into CSS text, mostly through the shared helpers GetFontFamily,
 * GetFontColor and GetColorInHex at the end of the class. DisplayWebPage loads
 * webSiteSettings.html, refreshes a nested kennel-information handler and then builds the bindings
 * through Update. UnRegisterEvents later disposes those bindings and releases the nested handler.
 * Every converter reads from the websettings field, which the constructor fills from the data
 * store and SetEntity can replace, so that field must hold a settings object before Update runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
	/// <summary>
	/// Page handler for the main website settings page. The binding fields below stay null until
	/// UpdateWebSiteSettings assigns them, so UnRegisterEvents depends on Update having run first.
	/// </summary>
	public class WebSiteSettingsWizardHandler : DefaultPageHandler
	{
		/// <summary>
		/// Settings object that every converter reads from. Its properties are passed in as the
		/// bound values. The two #headerNavBar/LEFT converters also read MenuAlignment.Value and
		/// MenuFontSize.Value from this field directly, at the moment the lambda runs.
		/// </summary>
		private CategorizedTemplateWebSiteSettings websettings = null;

		#region Bindable Fields

		// Master Page Settings
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _backgroundColor;

		/// <summary>
		/// Multi variants take a list of keys, so one setting drives several selectors at once.
		/// Single variants take exactly one key string.
		/// </summary>
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Font> _menuFont;

		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _menuFontColor;

		/// <summary>
		/// Drives the header logo text and both #navon rules, so the current menu entry uses the
		/// title colour rather than the menu colour.
		/// </summary>
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _titleFontColor;

		/// <summary>
		/// Fed by MenuFontSize, which also feeds _menuFontSizeAlignment below, so one slider
		/// changes both the menu text size and the menu bar offset.
		/// </summary>
		private BindableMultiElement<int> _menuFontSize;

		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _titleFont;

		private BindableElement<int> _titleFontSize;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Font> _bodyTextFont;

		private BindableMultiElement<int> _bodyTextFontSize;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _bodyTextFontColor;

		private BindableElement<DalmeTia.KennelKeeper.DataModel.Alignment> _titleAlignment;

		private BindableElement<DalmeTia.KennelKeeper.DataModel.Alignment> _menuAlignment;

		/// <summary>
		/// Despite its name, this writes #headerNavBar/LEFT from the MenuFontSize setting.
		/// _menuAlignment writes the same key from MenuAlignment, using the same offset table.
		/// </summary>
		private BindableElement<int> _menuFontSizeAlignment;

		// Dog Pages
		// Select* is for the dog whose pedigree is being viewed.
		// These settings include fixed elements, so there isn't a Select* binding for the Selected settings.

		// Dog Page h1
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _dogTitleFont;

		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _dogTitleFontColor;

		private BindableElement<int> _dogTitleFontSize;

		// Dog Page Overview Settings
		private BindableElement<bool> _displayDOB;

		private BindableElement<bool> _displayDOD;

		/// <summary>
		/// _displayOffspringList and _displayOffspringTitle both read ShowOffspring. The same holds
		/// for the two parent fields with ShowParents, so each list and its heading are shown or
		/// hidden together.
		/// </summary>
		private BindableElement<bool> _displayOffspringList;

		private BindableElement<bool> _displayOffspringTitle;

		private BindableElement<bool> _displayParentsList;

		private BindableElement<bool> _displayParentsTitle;

		private BindableElement<bool> _displayBreeders;

		private BindableElement<bool> _displayOwners;

		// Start Page Settings
		public IPageHandler _kennelInformationWizardHandler = null;

		/// <summary>
		/// The front page body size is written as a percentage, unlike most sizes here, which are
		/// written in px or em.
		/// </summary>
		private BindableElement<int> _frontPageBodyTextFontSize;

		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _frontPageBodyTextFontColor;

		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _frontPageBodyTextFont;

		// Category Page Settings
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _categoryBodyTextFont;

		private BindableElement<int> _categoryBodyTextFontSize;

		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _categoryBodyTextFontColor;

		/// <summary>
		/// The category link colour field further down writes the hover state's background rather
		/// than its text colour.
		/// </summary>
		private BindableMultiElement<int> _categoryBodyLinkFontSize;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Font> _categoryBodyLinkFont;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _categoryBodyLinkColor;

		// Pedigree Page Settings

		// Hover Elements
		// - looks normal when not hovered.

		// Link with white box in pedigree page.
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Font> _linkTextFont;

		private BindableMultiElement<int> _linkTextFontSize;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _linkTextFontColor;
		/// <summary>
		/// Reads the same LinkTextFontColor setting as _linkTextFontColor. It only sets the hover
		/// text colour, and only produces a real colour when the link colour is Black.
		/// </summary>
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _linkTextFontColorReverse;

		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _frontpagedogLinkFont;

		private BindableElement<int> _frontpagedogLinkFontSize;

		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _frontpagedogLinkFontColor;

		// Pedigree Elements
		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Font> _pedigreepagedogLinkFont;

		private BindableMultiElement<int> _pedigreepagedogLinkFontSize;

		/// <summary>
		/// Shares PedigreePageLinkTextFontSize with _pedigreepagedogLinkFontSize, but converts it
		/// with a 14px offset instead of 2px.
		/// </summary>
		private BindableElement<int> _pedigreepagedogLinkFontSizeh2;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _pedigreepagedogLinkFontColor;


		// Hover Elements
		// - normal when not hovered

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _dogListNonSelectedLinkFontColor;
		private BindableElement<int> _dogListNonSelectedLinkFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _dogListNonSelectedLinkFont;

		private BindableMultiElement<CategorizedTemplateWebSiteSettings.Color> _dogListSelectedLinkFontColor;
		private BindableElement<int> _dogListSelectedLinkFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _dogListSelectedLinkFont;

		// Journal page Settings
		// #contactMainArea span a
		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _journalpagelinkTextFontColor;
		/// <summary>
		/// Journal size fields all truncate to whole pixels, each with its own offset in the
		/// converters below.
		/// </summary>
		private BindableElement<int> _journalpagelinkTextFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _journalpagelinkTextFont;
		// #contactMainArea h1
		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _journalpagesubjectTextFontColor;
		private BindableElement<int> _journalpagesubjectTextFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _journalpagesubjectTextFont;
		// #JournalDateTimeCSS p
		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _journalpagedateTextFontColor;
		private BindableElement<int> _journalpagedateTextFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _journalpagedateTextFont;
		// #contactMainArea span
		private BindableElement<CategorizedTemplateWebSiteSettings.Color> _journalpageentryTextFontColor;
		private BindableElement<int> _journalpageentryTextFontSize;
		private BindableElement<CategorizedTemplateWebSiteSettings.Font> _journalpageentryTextFont;

		#endregion

		/// <summary>
		/// Loads the settings from CategorizedTemplateDataStore and leaves the nested handler
		/// empty. No bindings exist until Update runs.
		/// </summary>
		public WebSiteSettingsWizardHandler( IWizard wiz )
		{
			websettings = CategorizedTemplateDataStore.WebSiteSettings;
			_kennelInformationWizardHandler = null;
		}

		/// <summary>
		/// Loads the page, refreshes the kennel-information handler, then builds this handler's
		/// bindings, and returns ShowPage on every call.
		/// </summary>
		public override DisplayWebPageResult DisplayWebPage()
		{
			updateWeb.GoToUrl( "webSiteSettings.html" );
			// A new KennelInformationWizardHandler is created on each display and kept in the
			// field so that UnRegisterEvents can unregister it. Its Update runs before this
			// handler's own bindings are built.
			_kennelInformationWizardHandler = new KennelInformationWizardHandler( null );
			_kennelInformationWizardHandler.Update();
			Update();

			return DisplayWebPageResult.ShowPage;
		}

		/// <summary>
		/// Disposes each of the bindings UpdateWebSiteSettings creates. Any binding added there
		/// needs a matching Dispose here. The fields are null until Update has run, so calling this
		/// first throws a NullReferenceException at the first Dispose.
		/// </summary>
		public override void UnRegisterEvents()
		{
			// Layout Settings
			_backgroundColor.Dispose();
			_menuFont.Dispose();
			_menuFontColor.Dispose();
			_titleFont.Dispose();
			_bodyTextFont.Dispose();
			_titleFontSize.Dispose();
			_titleAlignment.Dispose();
			_menuAlignment.Dispose();

			// Dog Pages
			_dogTitleFont.Dispose();
			_dogTitleFontColor.Dispose();
			_dogTitleFontSize.Dispose();

			_displayDOB.Dispose();
			_displayDOD.Dispose();
			_displayOffspringList.Dispose();
			_displayOffspringTitle.Dispose();
			_displayParentsList.Dispose();
			_displayParentsTitle.Dispose();
			_displayBreeders.Dispose();
			_displayOwners.Dispose();

			_titleFontColor.Dispose();
			_menuFontSize.Dispose();

			_bodyTextFontSize.Dispose();
			_bodyTextFontColor.Dispose();

			// Start Page Settings
			_frontPageBodyTextFontSize.Dispose();
			_frontPageBodyTextFontColor.Dispose();
			_frontPageBodyTextFont.Dispose();

			// Category Page Settings
			_categoryBodyTextFont.Dispose();
			_categoryBodyTextFontSize.Dispose();
			_categoryBodyTextFontColor.Dispose();
			_categoryBodyLinkFontSize.Dispose();
			_categoryBodyLinkFont.Dispose();
			_categoryBodyLinkColor.Dispose();

			// Pedigree Page Settings
			_linkTextFont.Dispose();
			_linkTextFontSize.Dispose();
			_linkTextFontColor.Dispose();
			_linkTextFontColorReverse.Dispose();
			_dogListNonSelectedLinkFontSize.Dispose();
			_dogListNonSelectedLinkFont.Dispose();
			_dogListNonSelectedLinkFontColor.Dispose();
			_dogListSelectedLinkFontColor.Dispose();
			_dogListSelectedLinkFontSize.Dispose();
			_dogListSelectedLinkFont.Dispose();
			_frontpagedogLinkFont.Dispose();
			_frontpagedogLinkFontColor.Dispose();
			_frontpagedogLinkFontSize.Dispose();
			_pedigreepagedogLinkFont.Dispose();
			_pedigreepagedogLinkFontColor.Dispose();
			_pedigreepagedogLinkFontSize.Dispose();
			_pedigreepagedogLinkFontSizeh2.Dispose();

			// Journal Page Settings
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

			// The nested handler only exists after DisplayWebPage has run. It is unregistered only
			// when present and then cleared, so a second call skips it.
			if( this._kennelInformationWizardHandler != null )
			{
				_kennelInformationWizardHandler.UnRegisterEvents();
				_kennelInformationWizardHandler = null;
			}
		}

		/// <summary>
		/// Rebuilds every binding from the current websettings. It constructs new binding objects
		/// on each call rather than changing the existing ones.
		/// </summary>
		public override void Update()
		{
			UpdateWebSiteSettings();
		}

		/// <summary>
		/// The `as` cast leaves websettings null for any entity that is not a
		/// CategorizedTemplateWebSiteSettings. A later Update would then throw on the first
		/// settings property it reads.
		/// </summary>
		public override void SetEntity( IEntity e )
		{
			websettings = e as CategorizedTemplateWebSiteSettings;
		}

		/// <summary>
		/// Fixed file name that this handler reports for upload. It does not depend on any setting.
		/// </summary>
		public override String UploadFileName
		{
			get
			{
				return "layout.css";
			}
		}

		/// <summary>
		/// Returns the settings object last set by SetEntity, or the data store object loaded by
		/// the constructor.
		/// </summary>
		public override IEntity GetEntity()
		{
			return websettings;
		}

		/// <summary>
		/// Returns true only for a non-null handler that is a WebSiteSettingsWizardHandler and none
		/// of the four page-specific settings handler types listed below.
		/// </summary>
		public override Boolean Equals( IPageHandler iPageHandler )
		{
			if( iPageHandler == null || !( iPageHandler is WebSiteSettingsWizardHandler ) )
				return false;

			// `is` also matches subclasses, so any of these four types that passed the first test
			// is still refused here. For example, a plain WebSiteSettingsWizardHandler gives true,
			// while a WebSiteSettingsJournalWizardHandler gives false.
			if( ( iPageHandler is WebSiteSettingsStartPageWizardHandler ) ||
			   ( iPageHandler is WebSiteSettingsCategoryListWizardHandler ) ||
			   ( iPageHandler is WebSiteSettingsPedigreeWizardHandler ) ||
			   ( iPageHandler is WebSiteSettingsJournalWizardHandler ) )
				return false;

			return true;
		}

		/// <summary>
		/// Always false, whatever the settings hold.
		/// </summary>
		public override Boolean ForceUpdate()
		{
			return false;
		}

		/// <summary>
		/// Creates every binding in a fixed sequence, taking each value from websettings. The keys
		/// are "selector/PROPERTY" strings with upper-case property names. Many converters call the
		/// static helpers at the end of the class, so a change to a helper reaches every selector
		/// that uses it.
		/// </summary>
		private void UpdateWebSiteSettings()
		{
			// One list is reused for every multi-key binding. It is cleared and refilled before
			// each BindableMultiElement is constructed, so every such constructor receives this
			// same list object.
			var cssList = new List<String>();

			#region BackgroundColor -- www.css

			// Master Page Settings
			//	body { background-color: color; }
			//	#portfolioNav li { background-color: #000000; }
			//	#portfolioNav li#select { background-color: #000000; }
			//	#portfolioNav a { background-color: #000000; }
			//	#portfolioNav a:hover { background-color: #000000; }



			cssList.Clear();
			// Six keys share one colour: the page body plus the nav item, the selected item, and
			// the link, visited and hover states of nav links.
			cssList.Add( "BODY/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioNav li/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioNav li#select/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioNav a:link/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioNav a:visited/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioNav a:hover/BACKGROUND-COLOR" );
			_backgroundColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.BackgroundColor,
																								  value => {
																									 // Same conversion as GetFontColor, written inline.
																									 // The settings enum's number is cast to KnownColor,
																									 // so the template's Color values must line up with
																									 // KnownColor numbers. A KnownColor whose alpha is
																									 // zero comes out as "default-data".
																									 var c = Color.FromKnownColor( ( KnownColor )value );
																									 return GetColorInHex( c.A, c.R, c.G, c.B );
																								  } );

			#endregion

			#region MenuFont -- styleLayout.css

			// www.css
			// #nav a {}
			// #navon {}

			cssList.Clear();
			// Menu links and the current-page entry #navon share one font family.
			cssList.Add( "#nav A/FONT-FAMILY" );
			cssList.Add( "#navon/FONT-FAMILY" );
			_menuFont = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, cssList, websettings.MenuFont,
																						   value => {
																							  return GetFontFamily( value );
																						   } );

			#endregion

			#region MenuFontColor -- www.css

			// #nav a { color: #000000 ; }
			_menuFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, "#nav A/COLOR", websettings.MenuFontColor,
																							value => {
																							   return GetFontColor( ( KnownColor )value );
																							} );

			#endregion

			#region TitleFontColor -- definitely in the www.css

			// #headerLogo p { color: #000000; }
			// #navon	{ background: #000000; color: #ffffff; }
			// #navon a	{ background: #000000; color: #ffffff; }

			cssList.Clear();
			cssList.Add( "#headerLogo p/COLOR" );
			cssList.Add( "#navon/COLOR" );
			cssList.Add( "#navon a/COLOR" );
			_titleFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.TitleFontColor,
																								  value => {
																									 return GetFontColor( ( KnownColor )value );
																								  } );

			#endregion

			#region MenuFontSize -- styleLayout.css

			// www.css
			// #nav a{ font-size: 1.0em; }
			// #navon { font-size:1.0em; }

			cssList.Clear();
			cssList.Add( "#nav A/FONT-SIZE" );
			cssList.Add( "#navon/FONT-SIZE" );
			// The slider value is a percentage-like number turned into em plus 0.2. For example,
			// 100 gives "1.2em" and 50 gives "0.7em". The text comes from float formatting with
			// the invariant culture.
			_menuFontSize = new BindableMultiElement<int>( ElementType.WebSiteSettings, cssList, websettings.MenuFontSize,
																					value =>
																					{
																						float fontsize = value / 100.0f + 0.2f;
																						return String.Format( CultureInfo.InvariantCulture, "{0}em", fontsize );
																					} );

			#endregion


			// www.css
			// #headerNavBar{ left: 180px; }
			_menuFontSizeAlignment = new BindableElement<Int32>( ElementType.WebSiteSettings, "#headerNavBar/LEFT", websettings.MenuFontSize,
																					value =>
																					{
																						// Fallback offsets for sizes the switch does not
																						// list, including 100 and any value between the
																						// steps: left 488px, right 233px. Case 90 yields the
																						// same pair.
																						string width = "488px";
																						string widthright = "233px";

																						// Maps MenuFontSize steps of 10 to a left-aligned
																						// offset and a right-aligned offset, with larger
																						// sizes giving smaller offsets. For example, 150
																						// gives 420px and 193px. The same table appears in
																						// the _menuAlignment converter, which writes the
																						// same #headerNavBar/LEFT key, so both copies need
																						// identical edits.
																						switch ( value ) {
																							case 50:
																								width = 538 + "px";
																								widthright = 233 + "px";
																								break;
																							case 60:
																								width = 528 + "px";
																								widthright = 233 + "px";
																								break;
																							case 70:
																								width = 526 + "px";
																								widthright = 233 + "px";
																								break;
																							case 80:
																								width = 508 + "px";
																								widthright = 233 + "px";
																								break;
																							case 90:
																								width = 488 + "px";
																								widthright = 233 + "px";
																								break;
																							case 110:
																								width = 468 + "px";
																								widthright = 233 + "px";
																								break;
																							case 120:
																								width = 460 + "px";
																								widthright = 223 + "px";
																								break;
																							case 130:
																								width = 450 + "px";
																								widthright = 213 + "px";
																								break;
																							case 140:
																								width = 430 + "px";
																								widthright = 203 + "px";
																								break;
																							case 150:
																								width = 420 + "px";
																								widthright = 193 + "px";
																								break;
																							case 160:
																								width = 410 + "px";
																								widthright = 183 + "px";
																								break;
																							case 170:
																								width = 400 + "px";
																								widthright = 173 + "px";
																								break;
																							case 180:
																								width = 390 + "px";
																								widthright = 163 + "px";
																								break;
																							case 190:
																								width = 380 + "px";
																								widthright = 153 + "px";
																								break;
																							case 200:
																								width = 360 + "px";
																								widthright = 133 + "px";
																								break;
																						}

																						// Alignment chooses the output. Right uses the
																						// right-hand number, Center uses a fixed -38px
																						// whatever the size, and Left or any other value
																						// uses the first number. For example, size 120 gives
																						// "460px" with Left, "223px" with Right and "-38px"
																						// with Center.
																						string output = width;

																						if ( websettings.MenuAlignment.Value == Alignment.Right )
																						{
																							output = widthright;
																						}
																						else if ( websettings.MenuAlignment.Value == Alignment.Center )
																						{
																							output = "-38px";
																						}

																					
																						return output;
																					} );
		


			#region TitleFont -- www.css

			// #headerLogo p { font-family: Courier, monospace; }
			_titleFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#headerLogo p/FONT-FAMILY", websettings.TitleFont,
																					   value => {
																						  return GetFontFamily( value );
																					   } );

			#endregion

			#region TitleFontSize -- www.css

			// #headerLogo p { font-size: 1.5em; }
			_titleFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#headerLogo p/FONT-SIZE", websettings.TitleFontSize,
																					value =>
																					{
																						// Title em size is value/100 plus 0.5. For example,
																						// 100 gives "1.5em" and 50 gives "1em".
																						float fontsize = value / 100.0f + 0.5f;
																						return String.Format( CultureInfo.InvariantCulture, "{0}em", fontsize );
																					} );

			#endregion

			#region BodyTextFontSize -- www.css

			//	#portfolioText p { font-size: 12px; }
			//  #portfolioOverview li { font-size: 12px; }
			//  #portfolioOverview p#offTitle { font-size: 12px; }	
			//  #portfolioOverview p#parTitle { font-size: 12px; }	
			cssList.Clear();
			cssList.Add( "#portfolioText p/FONT-SIZE" );
			cssList.Add( "#portfolioOverview p#offTitle/FONT-SIZE" );
			cssList.Add( "#portfolioOverview p#parTitle/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li#owned/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li#bred/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li#DOB/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li#DOD/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li/FONT-SIZE" );
			_bodyTextFontSize = new BindableMultiElement<Int32>( ElementType.WebSiteSettings, cssList, websettings.BodyTextFontSize,
																				value =>
																				{
																					// Size is value/10 plus 2, truncated to whole pixels
																					// by the int cast. For example, 100 gives "12px",
																					// and 105 gives 12.5, which becomes "12px". The cast
																					// also means no decimal separator can appear, so no
																					// culture argument is needed.
																					float fontsize = ( ( float )value / 10.0f + 2.0f );
																					return String.Format( "{0}px", ( Int32 )fontsize );
																				} );

			#endregion

			#region BodyTextFont -- www.css

			// #portfolioText p { font-family: Courier, monospace; }
			cssList.Clear();
			cssList.Add( "#portfolioText p/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview p#offTitle/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview p#parTitle/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li#owned/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li#bred/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li#DOB/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li#DOD/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li/FONT-FAMILY" );
			_bodyTextFont = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, cssList, websettings.BodyTextFont,
																							   value => {
																								  return GetFontFamily( value );
																							   } );

			#endregion

			#region BodyTextFontColor -- www.css

			//	#portfolioText p { color: #000000; }
			//  #portfolioOverview li { color: #000000; }
			//  #portfolioOverview p#offTitle { color: #000000; }	
			//  #portfolioOverview p#parTitle { color: #000000; }	

			// Color should be applied to Offspring or Parent lines if Show* checkbox is on.

			cssList.Clear();
			cssList.Add( "#portfolioText p/COLOR" );
			cssList.Add( "#portfolioOverview li#owned/COLOR" );
			cssList.Add( "#portfolioOverview li#bred/COLOR" );
			cssList.Add( "#portfolioOverview li#DOB/COLOR" );
			cssList.Add( "#portfolioOverview li#DOD/COLOR" );
			cssList.Add( "#portfolioOverview p#offTitle/COLOR" );
			cssList.Add( "#portfolioOverview p#parTitle/COLOR" );
			cssList.Add( "#portfolioOverview li/COLOR" );
			_bodyTextFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.BodyTextFontColor,
																										 value => {
																											return GetFontColor( ( KnownColor )value );
																										 } );

			#endregion

			#region TitleFontAlignment -- www.css

			// #headerLogo p {
			//  text-align: left/center/right;
			_titleAlignment = new BindableElement<DalmeTia.KennelKeeper.DataModel.Alignment>( ElementType.WebSiteSettings, "#headerLogo p/TEXT-ALIGN", websettings.TitleAlignment,
																								  value => {
																									 // The enum name is lowercased straight into
																									 // text-align, so Alignment.Center becomes "center".
																									 // Any new Alignment member would be written by its
																									 // name in the same way.
																									 return value.ToString().ToLower();
																								  } );

			#endregion

			#region MenuFontAlignment -- www.css

			// #headerNavBar{
			//  left: 180px;       /*Sets menu position relative to banner*/
			_menuAlignment = new BindableElement<DalmeTia.KennelKeeper.DataModel.Alignment>( ElementType.WebSiteSettings, "#headerNavBar/LEFT", websettings.MenuAlignment,
																									value =>
																									{
																										// Same table and fallback as _menuFontSizeAlignment.
																										// Here, though, the size comes from
																										// websettings.MenuFontSize.Value and the alignment
																										// is the bound value, so both converters return the
																										// same text for the same pair of settings.
																										string width = "488px";
																										string widthright = "233px";

																										switch( websettings.MenuFontSize.Value ) {
																											case 50:
																												width = 538 + "px";
																												widthright = 233 + "px";
																												break;
																											case 60:
																												width = 528 + "px";
																												widthright = 233 + "px";
																												break;
																											case 70:
																												width = 526 + "px";
																												widthright = 233 + "px";
																												break;
																											case 80:
																												width = 508 + "px";
																												widthright = 233 + "px";
																												break;
																											case 90:
																												width = 488 + "px";
																												widthright = 233 + "px";
																												break;
																											case 110:
																												width = 468 + "px";
																												widthright = 233 + "px";
																												break;
																											case 120:
																												width = 460 + "px";
																												widthright = 223 + "px";
																												break;
																											case 130:
																												width = 450 + "px";
																												widthright = 213 + "px";
																												break;
																											case 140:
																												width = 430 + "px";
																												widthright = 203 + "px";
																												break;
																											case 150:
																												width = 420 + "px";
																												widthright = 193 + "px";
																												break;
																											case 160:
																												width = 410 + "px";
																												widthright = 183 + "px";
																												break;
																											case 170:
																												width = 400 + "px";
																												widthright = 173 + "px";
																												break;
																											case 180:
																												width = 390 + "px";
																												widthright = 163 + "px";
																												break;
																											case 190:
																												width = 380 + "px";
																												widthright = 153 + "px";
																												break;
																											case 200:
																												width = 360 + "px";
																												widthright = 133 + "px";
																												break;
																										}

																										string output = width;

																										if( value == Alignment.Right )
																										{
																											output = widthright;
																										}
																										else if( value == Alignment.Center )
																										{
																											output = "-38px";
																										}


																										return output;
																									} );

			#endregion


			#region Page: View Dog (Global Settings)

			#region DogTitleFont -- www.css

			// #portfolioMain h1 { font-family: Courier, monospace; }
			_dogTitleFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#portfolioMain h1/FONT-FAMILY", websettings.DogTitleFont,
																						  value => {
																							 return GetFontFamily( value );
																						  } );

			#endregion

			#region DogTitleFontColor -- www.css

			//	#portfolioMain h1 { color: #000000; }
			_dogTitleFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, "#portfolioMain h1/COLOR", websettings.DogTitleFontColor,
																								value => {
																								   return GetFontColor( ( KnownColor )value );
																								} );

			#endregion

			#region DogTitleFontSize -- www.css

			//  #portfolioMain h1 { font-size: 1.25em; }
			_dogTitleFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#portfolioMain h1/FONT-SIZE", websettings.DogTitleFontSize,
																				value =>
																				{
																					// Dog heading em size is value/100 plus 0.25, so 100
																					// gives "1.25em".
																					float fontsize = value / 100.0f + 0.25f;
																					return String.Format( CultureInfo.InvariantCulture, "{0}em", fontsize );
																				} );

			#endregion


			#region DogDatesDisplay -- www.css

			// #portfolioOverview li#DOB { display: list-item/none; }
			// #portfolioOverview li#DOD { display: list-item/none; }
			_displayDOB = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview li#DOB/DISPLAY", websettings.ShowDob,
													  value => {
														 // Hidden by default. A true flag restores list-item,
														 // the display value list items normally use.
														 var display = "none";
														 if( value ) { display = "list-item"; }
														 return display;
													  } );

			_displayDOD = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview li#DOD/DISPLAY", websettings.ShowDod,
													   value => {
														  var display = "none";
														  if (value) { display = "list-item"; }
														  return display;
													   } );

			#endregion

			#region DogRelationshipDisplay -- www.css

			// #offsprings { display: block/none; }
			_displayOffspringList = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#offsprings/DISPLAY", websettings.ShowOffspring,
													  value => {
														 // The offspring list uses block, while its title in
														 // the next binding uses inline. Both read
														 // ShowOffspring.
														 var display = "none";
														 if( value ) { display = "block"; }
														 return display;
													  } );

			// #portfolioOverview p#offTitle { display: inline/none; }
			_displayOffspringTitle = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview p#offTitle/DISPLAY", websettings.ShowOffspring,
													   value => {
														  var display = "none";
														  if (value) { display = "inline"; }
														  return display;
													   } );

			// #parents { display: block/none; }
			_displayParentsList = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#parents/DISPLAY", websettings.ShowParents,
													  value => {
														 // Same block and inline pairing as offspring, driven
														 // by ShowParents for the parents list and its title.
														 var display = "none";
														 if( value ) { display = "block"; }
														 return display;
													  } );

			// #portfolioOverview p#parTitle { display: inline/none; }
			_displayParentsTitle = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview p#parTitle/DISPLAY", websettings.ShowParents,
													   value => {
														  var display = "none";
														  if (value) { display = "inline"; }
														  return display;
													   } );

			// #portfolioOverview li#bred { display: list-item/none; }
			_displayBreeders = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview li#bred/DISPLAY", websettings.ShowBreeders,
													  value => {
														 // The breeders and owners lines follow the same
														 // list-item/none pattern as the date lines.
														 var display = "none";
														 if( value ) { display = "list-item"; }
														 return display;
													  } );

			// #portfolioOverview li#owned { display: list-item/none; }
			_displayOwners = new BindableElement<Boolean>( ElementType.WebSiteSettings, "#portfolioOverview li#owned/DISPLAY", websettings.ShowOwners,
													  value => {
														 var display = "none";
														 if( value ) { display = "list-item"; }
														 return display;
													  } );

			#endregion

			#endregion Page: View Dog (Global Settings)

			#region Page: Homepage Settings

			#region BodyTextFontSize -- www.css (multiple)
			// homePageBodyFontSize

			// #homeWelcome span { font-size: 100%; }
			_frontPageBodyTextFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#homeWelcome span/FONT-SIZE", websettings.FrontPageBodyTextFontSize,
																					value =>
																					{
																						// The setting is used as a percentage without
																						// scaling, so 100 gives "100%" and 0 gives "0%".
																						return String.Format( "{0}%", value );
																					} );

			#endregion

			#region BodyTextFont -- www.css
			// homePageBodyFont

			// #homeWelcome span { font-family: Courier, monospace; }
			_frontPageBodyTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#homeWelcome span/FONT-FAMILY", websettings.FrontPageBodyTextFont,
																								   value => {
																									  return GetFontFamily( value );
																								   } );
			#endregion

			#region BodyTextFontColor -- www.css
			// homePageBodyFontColor

			// #homeWelcome span { color: #000000; }
			_frontPageBodyTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, "#homeWelcome span/COLOR", websettings.FrontPageBodyTextFontColor,
																		  value => {
																			 return GetFontColor( ( KnownColor )value );
																		  } );

			#endregion

			#endregion Page: Homepage Settings

			#region Page: View Category

			#region BodyTextFontSize
			// catPageBodyFontSize

			// #port1 p {font-size: 12px;}
			_categoryBodyTextFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#port1 p/FONT-SIZE", websettings.CategoryPageBodyTextFontSize,
																				value =>
																				{
																					// Category body text uses a 1px offset instead of
																					// 2px. For example, 100 gives 11, which is "11px",
																					// truncated like the other int-cast sizes.
																					float fontsize = ( value / 10.0f + 1.0f );
																					return String.Format( "{0}px", ( Int32 )fontsize );
																				} );

			#endregion

			#region BodyTextFont
			// catPageBodyFont

			// #port1 p {font-family: Courier, monospace;}
			_categoryBodyTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#port1 p/FONT-FAMILY", websettings.CategoryPageBodyTextFont,
																								  value => {
																									 return GetFontFamily( value );
																								  } );

			#endregion

			#region BodyTextFontColor
			// catPageBodyFontColor

			// #port1 p {color: #000000;}
			_categoryBodyTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, "#port1 p/COLOR", websettings.CategoryPageBodyTextFontColor,
																		 value => {
																			return GetFontColor( ( KnownColor )value );
																		 } );

			#endregion

			#region BodyLinkFontSize
			// catPageBodyLinkFontSize

			//#port1 a:link {font-size: 12px;}             
			//#port1 a:visited {font-size: 12px;}             
			//#port1 a:hover {font-size: 12px;}          
			cssList.Clear();
			cssList.Add( "#port1 a:link/FONT-SIZE" );
			cssList.Add( "#port1 a:visited/FONT-SIZE" );
			cssList.Add( "#port1 a:hover/FONT-SIZE" );
			_categoryBodyLinkFontSize = new BindableMultiElement<Int32>( ElementType.WebSiteSettings, cssList, websettings.CategoryLinkSize,
																				value =>
																				{
																					// Category link size is value/10 plus 2, truncated,
																					// so 100 gives "12px".
																					float fontsize = ( ( float )value / 10.0f + 2.0f );
																					return String.Format( "{0}px", ( Int32 )fontsize );
																				} );

			#endregion

			#region BodyTextFont
			// catPageBodyLinkFont

			// #port1 a:link {font-family: Courier, monospace;}
			// #port1 a:visited {font-family: Courier, monospace;} 
			// #port1 a:hover {font-family: Courier, monospace;}
			cssList.Clear();
			cssList.Add( "#port1 a:link/FONT-FAMILY" );
			cssList.Add( "#port1 a:visited/FONT-FAMILY" );
			cssList.Add( "#port1 a:hover/FONT-FAMILY" );
			_categoryBodyLinkFont = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, cssList, websettings.CategoryLinkFont,
																									   value => {
																										  return GetFontFamily( value );
																									   } );

			#endregion

			#region BodyTextFontColor
			// catPageBodyLinkFontColor

			//#port1 a:link {color: #FFFFFF;}              //white
			//#port1 a:visited {color: #FFFFFF;}           //white
			//#port1 a:hover {background-color: #FFFFFF; color: #000000;}  //reverse
			cssList.Clear();
			cssList.Add( "#port1 a:link/COLOR" );
			cssList.Add( "#port1 a:visited/COLOR" );
			// The hover state takes this colour as its background, not as its text colour. No
			// binding in this class sets the hover text colour for #port1 links.
			cssList.Add( "#port1 a:hover/BACKGROUND-COLOR" );
			_categoryBodyLinkColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.CategoryLinkColor,
																		  value => {
																			 return GetFontColor( ( KnownColor )value );
																		  } );

			#endregion

			#endregion Page: View Category

			#region Page: View Pedigree (Link settings)

			#region PedigreeNormalLinkFontSize
			// framePedigreepageBodyFontSize
			// #portfolioOverview li a
			// #portfolioOverview li a:normal
			// #portfolioOverview li a:hover
			// #portfolioText p#DogPedigree a
			// #pedigree h2 span a
			// #pedigree a

			// #portfolioOverview li a:link {font-size: 12px;} applies to people links in Info box
			// #portfolioOverview li a:visited {font-size: 12px;} applies to people links in Info box
			// #portfolioOverview li a:hover {font-size: 12px;}   applies to people links in Info box
			// #portfolioText p#DogPedigree a {font-size: 12px;} applies to the View Pedigree, and Edit dog links in the Info box
			cssList.Clear();
			cssList.Add( "#portfolioOverview li a:link/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li a:visited/FONT-SIZE" );
			cssList.Add( "#portfolioOverview li a:hover/FONT-SIZE" );
			cssList.Add( "#portfolioText p#DogPedigree a/FONT-SIZE" );
			_linkTextFontSize = new BindableMultiElement<Int32>( ElementType.WebSiteSettings, cssList, websettings.LinkTextFontSize,
																				value =>
																				{
																					float fontsize = ( ( float )value / 10.0f + 2.0f );
																					// This conversion does not cast to int, so
																					// fractional values keep their decimal. For
																					// example, 105 gives "12.5px".
																					return String.Format( CultureInfo.InvariantCulture, "{0}px", fontsize );
																				} );

			#endregion

			#region FrontPageLinkFont
			// #websiteDesc a { font-family: Courier, monospace; }
			_frontpagedogLinkFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#websiteDesc a/FONT-FAMILY", websettings.FrontPageLinkTextFont,
																								  value => {
																									 return GetFontFamily( value );
																								  } );

			#endregion

			#region FrontPageLinkFontSize
			// #websiteDesc a {	font-size: 14px; }
			_frontpagedogLinkFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#websiteDesc a/FONT-SIZE", websettings.FrontPageLinkTextFontSize,
																					value =>
																					{
																						// Front page link size is value/10 plus 4 without
																						// truncation, so 100 gives "14px" and 105 gives
																						// "14.5px". The invariant culture keeps the dot as
																						// the decimal separator whatever the machine
																						// culture.
																						float fontsize = ( ( float )value / 10.0f + 4.0f );
																						return String.Format( CultureInfo.InvariantCulture, "{0}px", fontsize );
																					} );

			#endregion

			#region FrontPageLinkFontColor
			// #websiteDesc a { color: #000000; }
			_frontpagedogLinkFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, "#websiteDesc a/COLOR", websettings.FrontPageLinkTextFontColor,
																									   value => {
																										  return GetFontColor( ( KnownColor )value );
																									   } );

			#endregion

			// #pedigree h2 span a {
			//     font-size: 12px;
			_pedigreepagedogLinkFontSizeh2 = new BindableElement<Int32>( ElementType.WebSiteSettings, "#pedigree h2 span a/FONT-SIZE", websettings.PedigreePageLinkTextFontSize,
																					value =>
																					{
																						// The h2 pedigree link uses the same setting as the
																						// other pedigree links but with a 14px offset. For
																						// example, 100 gives "24px" here and "12px" in
																						// _pedigreepagedogLinkFontSize.
																						float fontsize = ( ( float )value / 10.0f + 14.0f );
																						return String.Format( CultureInfo.InvariantCulture, "{0}px", fontsize );
																					} );

			#region PedigreeNormalLinkFontSize

			// #pedigree a { font-size: 12px; }
			// .male { font-size: 12px; }
			// .female { font-size: 12px; }
			cssList.Clear();
			cssList.Add( "#pedigree a/FONT-SIZE" );
			cssList.Add( ".male/FONT-SIZE" );
			cssList.Add( ".female/FONT-SIZE" );
			_pedigreepagedogLinkFontSize = new BindableMultiElement<Int32>( ElementType.WebSiteSettings, cssList, websettings.PedigreePageLinkTextFontSize,
																				value =>
																				{
																					// Unlike the dog list sizes, this value is not
																					// truncated, so 105 gives "12.5px" for every key in
																					// the list.
																					float fontsize = ( ( float )value / 10.0f + 2.0f );
																					return String.Format( CultureInfo.InvariantCulture, "{0}px", fontsize );
																				} );

			#endregion

			#region PedigreeNormalLinkFont

			cssList.Clear();
			cssList.Add( "#pedigree a/FONT-FAMILY" );
			// The font list includes the h2 link, while the size list above leaves the h2 link to
			// _pedigreepagedogLinkFontSizeh2.
			cssList.Add( "#pedigree h2 span a/FONT-FAMILY" );
			cssList.Add( ".male/FONT-FAMILY" );
			cssList.Add( ".female/FONT-FAMILY" );
			_pedigreepagedogLinkFont = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, cssList, websettings.PedigreePageLinkTextFont,
																										  value => {
																											 return GetFontFamily( value );
																										  } );

			#endregion

			#region PedigreeNormalLinkFontColor
			cssList.Clear();
			cssList.Add( "#pedigree a/COLOR" );
			cssList.Add( "#pedigree h2 span a/COLOR" );
			// The .male & .female don't have color.

			_pedigreepagedogLinkFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.PedigreePageLinkTextFontColor,
																				 value => {
																					return GetFontColor( ( KnownColor )value );
																				 } );

			#endregion

			#endregion Page: View Pedigree (Link settings)

			#region BodyLinkFont
			// framePedigreepageBodyFontSize
			// #portfolioOverview li a
			// #portfolioOverview li a:normal
			// #portfolioOverview li a:hover
			// #portfolioText p#DogPedigree a
			// #pedigree h2 span a
			// #pedigree a

			// #portfolioOverview li a:link {font-family: Courier, monospace;} applies to people links in Info box
			// #portfolioOverview li a:visited {font-family: Courier, monospace;} applies to people links in Info box
			// #portfolioOverview li a:hover {font-family: Courier, monospace;}   applies to people links in Info box
			// #portfolioText p#DogPedigree a {font-family: Courier, monospace;} applies to the View Pedigree, and Edit dog links in the Info box
			cssList.Clear();
			cssList.Add( "#portfolioOverview li a:link/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li a:visited/FONT-FAMILY" );
			cssList.Add( "#portfolioOverview li a:hover/FONT-FAMILY" );
			cssList.Add( "#portfolioText p#DogPedigree a/FONT-FAMILY" );
			// Uses the same four keys as _linkTextFontSize, with FONT-FAMILY as the property.
			_linkTextFont = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, cssList, websettings.LinkTextFont,
																							   value => {
																								  return GetFontFamily( value );
																							   } );

			#endregion

			#region BodyLinkFontColor

			cssList.Clear();
			cssList.Add( "#portfolioOverview li a:link/COLOR" );
			cssList.Add( "#portfolioOverview li a:visited/COLOR" );
			// Hover uses the link colour as its background. The reverse binding below supplies the
			// hover text colour.
			cssList.Add( "#portfolioOverview li a:hover/BACKGROUND-COLOR" );
			cssList.Add( "#portfolioText p#DogPedigree a/COLOR" );
			_linkTextFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.LinkTextFontColor,
																	  value => {
																		 return GetFontColor( ( KnownColor )value );
																	  } );

			#endregion

			#region BodyLinkFontColorReverse

			cssList.Clear();
			cssList.Add( "#portfolioOverview li a:hover/COLOR" );
			_linkTextFontColorReverse = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>(
				ElementType.WebSiteSettings,
				cssList,
				websettings.LinkTextFontColor,
				value => {
					// Only a Black link colour changes the output: the hover text becomes
					// "#ffffff" from KnownColor.White, giving white text on the black hover
					// background that _linkTextFontColor sets. Every other colour returns
					// "default-data", the same marker the helpers return for Font.Default and
					// zero-alpha colours.
					string output = "default-data";
					if( value == CategorizedTemplateWebSiteSettings.Color.Black ) {
						output = GetFontColor( KnownColor.White );
					}
					return output;
				} );
			
			#endregion

			#region DogListNormalLinkFontColor
			///--  Dog List Normal 
			// #portfolioNav li { color: #000000;}
			// #portfolioNav a:link	{ color: #000000; }
			// #portfolioNav a:visited	{ color: #000000; }
			cssList.Clear();
			// Non-selected dog list colour covers the list item and link and visited states. Its
			// size and font bind only the plain list item.
			cssList.Add( "#portfolioNav li/COLOR" );
			cssList.Add( "#portfolioNav a:link/COLOR" );
			cssList.Add( "#portfolioNav a:visited/COLOR" );
			_dogListNonSelectedLinkFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.NonSelectedDogListLinkTextFontColor,
																												  value => {
																													 return GetFontColor( ( KnownColor )value );
																												  } );

			#endregion

			#region DogListNormalLinkFontSize

			// #portfolioNav li { font-size: 12px;}
			_dogListNonSelectedLinkFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#portfolioNav li/FONT-SIZE", websettings.NonSelectedDogListLinkTextFontSize,
																					value =>
																					{
																						// Dog list size is value/10 plus 2, truncated, so
																						// 100 gives "12px". The selected-entry size below
																						// uses the same formula.
																						float fontsize = ( ( float )value / 10.0f + 2.0f );
																						return String.Format( "{0}px", ( Int32 )fontsize );
																					} );

			#endregion

			#region DogListNormalLinkFont

			// #portfolioNav li { font-family: Courier,monospace; }
			_dogListNonSelectedLinkFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#portfolioNav li/FONT-FAMILY", websettings.NonSelectedDogListLinkTextFont,
																									   value => {
																										  return GetFontFamily( value );
																									   } );

			#endregion

			#region DogListHoverLinkFontColor

			// #portfolioNav li#select { color: #FFFFFF; 	background-color: #000000; }
			// #portfolioNav a:hover { color: #FFFFFF;  background-color: #000000; }
			cssList.Clear();
			// The selected entry and hovered nav links share one text colour. Their background
			// comes from _backgroundColor above.
			cssList.Add( "#portfolioNav li#select/COLOR" );
			cssList.Add( "#portfolioNav a:hover/COLOR" );
			_dogListSelectedLinkFontColor = new BindableMultiElement<CategorizedTemplateWebSiteSettings.Color>( ElementType.WebSiteSettings, cssList, websettings.SelectedDogListLinkTextFontColor,
																												value => {
																												   return GetFontColor( ( KnownColor )value );
																												} );

			#endregion

			#region DogListHoverLinkFontSize

			// #portfolioNav li#select { font-size: 12px; }
			_dogListSelectedLinkFontSize = new BindableElement<Int32>( ElementType.WebSiteSettings, "#portfolioNav li#select/FONT-SIZE", websettings.SelectedDogListLinkTextFontSize,
																					value =>
																					{
																						float fontsize = ( ( float )value / 10.0f + 2.0f );
																						return String.Format( "{0}px", ( Int32 )fontsize );
																					} );

			#endregion

			#region DogListHoverLinkFont

			// #portfolioNav li#select { font-family: Courier,monospace; }
			_dogListSelectedLinkFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#portfolioNav li#select/FONT-FAMILY", websettings.SelectedDogListLinkTextFont,
																									   value => {
																										  return GetFontFamily( value );
																									   } );

			#endregion

			#region Page: View Journal (Body text settings)
			#region javascript:ctcEntry.FontSizeChangeListener(320)

			// #contactMainArea span a

			_journalpagelinkTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>(
				ElementType.WebSiteSettings,
				"#contactMainArea span a/COLOR",
				websettings.JournalLinkFontColor,
				value => GetFontColor( ( KnownColor )value ) );

			_journalpagelinkTextFontSize = new BindableElement<int>(
				ElementType.WebSiteSettings,
				"#contactMainArea span a/FONT-SIZE",
				websettings.JournalLinkFontSize,
				value =>
				{
					// Journal sizes all truncate to whole pixels but use different offsets: links
					// and entries add 2, titles add 4 and dates add 1. With a setting of 100 this
					// gives links 12px, title 14px, date 11px and entry 12px.
					float fontsize = ( value / 10.0f + 2.0f );
					return String.Format( "{0}px", ( int )fontsize );
				} );

			_journalpagelinkTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#contactMainArea span a/FONT-FAMILY", websettings.JournalLinkFont,
																									value => {
																									   return GetFontFamily( value );
																									} );

			//#contactMainArea h1
			_journalpagesubjectTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>(
				ElementType.WebSiteSettings,
				"#contactMainArea h1/COLOR",
				websettings.JournalTitleFontColor,
				value => GetFontColor( ( KnownColor )value ) );

			_journalpagesubjectTextFontSize = new BindableElement<int>(
				ElementType.WebSiteSettings,
				"#contactMainArea h1/FONT-SIZE",
				websettings.JournalTitleFontSize,
				value =>
				{
					float fontsize = ( value / 10.0f + 4.0f );
					return String.Format( "{0}px", ( int )fontsize );
				} );

			_journalpagesubjectTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#contactMainArea h1/FONT-FAMILY", websettings.JournalTitleFont,
																										value => {
																										   return GetFontFamily( value );
																										} );

			//#JournalDateTimeCSS p
			_journalpagedateTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>(
				ElementType.WebSiteSettings,
				"#JournalDateTimeCSS p/COLOR",
				websettings.JournalDateFontColor,
				value => GetFontColor( ( KnownColor )value ) );

			_journalpagedateTextFontSize = new BindableElement<int>(
				ElementType.WebSiteSettings,
				"#JournalDateTimeCSS p/FONT-SIZE",
				websettings.JournalDateFontSize,
				value =>
				{
					float fontsize = ( value / 10.0f + 1.0f );
					return String.Format( "{0}px", ( int )fontsize );
				} );

			_journalpagedateTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#JournalDateTimeCSS p/FONT-FAMILY", websettings.JournalDateFont,
																									value => {
																									   return GetFontFamily( value );
																									} );

			//#contactMainArea span
			_journalpageentryTextFontColor = new BindableElement<CategorizedTemplateWebSiteSettings.Color>(
				ElementType.WebSiteSettings,
				"#contactMainArea span/COLOR",
				websettings.JournalEntryFontColor,
				value => GetFontColor( ( KnownColor )value ) );

			_journalpageentryTextFontSize = new BindableElement<int>(
				ElementType.WebSiteSettings,
				"#contactMainArea span/FONT-SIZE",
				websettings.JournalEntryFontSize,
				value =>
				{
					float fontsize = ( value / 10.0f + 2.0f );
					return String.Format( "{0}px", ( int )fontsize );
				} );
			_journalpageentryTextFont = new BindableElement<CategorizedTemplateWebSiteSettings.Font>( ElementType.WebSiteSettings, "#contactMainArea span/FONT-FAMILY", websettings.JournalEntryFont,
																									value => {
																									   return GetFontFamily( value );
																									} );

			#endregion

			#endregion Page: View Journal (Body text settings)
		}

		#region Global Functions

		/// <summary>
		/// Builds "#rrggbb" from two lowercase hex digits per channel. Alpha only decides between
		/// that result and the marker; any nonzero alpha is otherwise dropped. For example, R=255,
		/// G=0, B=128 gives "ff", then "00" after padding, then "80", so "#ff0080".
		/// </summary>
		private static string GetColorInHex( byte A, byte R, byte G, byte B )
		{
			var rgbAsByteArr = new byte[] { R, G, B };
			string rgbAsHex = "#";

			// If A (alpha) is zero when Color is null.
			if( A == 0 )return "default-data";

			foreach( byte b in rgbAsByteArr )
			{
				string hexEquiv = Convert.ToString( b, 16 );

				// Convert.ToString with base 16 gives a single digit for values below 16, so a
				// leading 0 keeps each channel two characters wide. For example, 10 becomes "0a".
				if( hexEquiv.Length == 1 )
				{
					rgbAsHex += "0" + hexEquiv;
				}
				else
				{
					rgbAsHex += hexEquiv;
				}
			}
			return rgbAsHex;
		}

		/// <summary>
		/// Reads the KnownColor's ARGB through System.Drawing and passes it to GetColorInHex.
		/// KnownColor.White gives "#ffffff" and KnownColor.Black gives "#000000".
		/// </summary>
		private static string GetFontColor( KnownColor kc )
		{
			var c = Color.FromKnownColor( kc );
			return GetColorInHex( c.A, c.R, c.G, c.B );
		}

		/// <summary>
		/// Returns a CSS font-family list: the chosen font name in double quotes, then the fixed
		/// Courier, monospace fallback. For example, Font.TimesNewRoman gives "Times New Roman" in
		/// quotes followed by ", Courier, monospace". Font.Default returns "default-data" before
		/// any fallback is added.
		/// </summary>
		private static string GetFontFamily( CategorizedTemplateWebSiteSettings.Font f )
		{
			var family = new StringBuilder();

			switch ( f ) {
				case CategorizedTemplateWebSiteSettings.Font.Default:
					return "default-data";
				case CategorizedTemplateWebSiteSettings.Font.Arial:
					family.Append("\"Arial\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.CourierNew:
					family.Append("\"Courier New\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.LucidaGrande:
					family.Append("\"Lucida Grande\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.TimesNewRoman:
					family.Append("\"Times New Roman\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.TrebuchetMS:
					family.Append("\"Trebuchet MS\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.Verdana:
					family.Append("\"Verdana\", ");
					break;
				case CategorizedTemplateWebSiteSettings.Font.Georgia:
					family.Append("\"Georgia\", ");
					break;
			}

			// Appended for every font except Default. A Font value that the switch does not list
			// gets only "Courier, monospace".
			family.Append( "Courier, monospace" );

			return family.ToString();
		}

		#endregion
	}
}
