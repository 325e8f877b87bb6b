/*
 * Supplies the website-settings wizard's page handlers and the logic that picks among them. Each
 * of the three handler subclasses loads its own settings page in the preview, refreshes the
 * kennel-name bindings through a new KennelInformationWizardHandler, then runs the inherited
 * Update; they differ only in the page they load and in Equals.
 * SimpleTemplateWebSiteSettingsWizard maps the type of the active leaf wizard to a factory method.
 * SimpleTemplateWebsiteSettingsClickWizard returns the general settings handler for any preview
 * click.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class WebSiteSettingsStartPageWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsStartPageWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        #region public methods called by Framework
        public override DisplayWebPageResult DisplayWebPage()
        {
            // The page is loaded before any bindings are registered, then the kennel handler binds
            // the kennel name, and the inherited Update runs last.
            updateWeb.GoToUrl("webSiteSettingsStartPage.htm");

            // Need to update Kennel name at top of page
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            // Only Update is called on the kennel handler, not its DisplayWebPage, so it does not
            // go on to create its own start-page and settings handlers.
            _kennelInformationWizardHandler.Update();

            Update();

            return (DisplayWebPageResult.DoneNoProblems);
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Type test only: an instance of this class or a subclass is equal, while a plain
            // WebSiteSettingsWizardHandler or a sibling subclass is not.
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsStartPageWizardHandler))
                return false;
            return true;
        }
        #endregion
    }

    public class WebSiteSettingsPedigreeWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsPedigreeWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        #region public methods called by Framework
        public override DisplayWebPageResult DisplayWebPage()
        {
            // Same sequence as the start-page variant, but it loads the pedigree settings page.
            updateWeb.GoToUrl("websiteSettingsPedigree.html");

            // Need to update Kennel name at top of page
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            
            Update();

            return (DisplayWebPageResult.DoneNoProblems);
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // The type test keeps this handler from matching the start-page and journal variants,
            // even though all three share a base class.
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsPedigreeWizardHandler))
                return false;
            return true;
        }
        #endregion
    }

    public class WebSiteSettingsJournalWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsJournalWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        #region public methods called by Framework
        public override DisplayWebPageResult DisplayWebPage()
        {

            // Loads the news settings page; the journal font wizards are routed here.
            updateWeb.GoToUrl("websiteSettingsNews.htm");
            // Need to update Kennel name at top of page
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();

            Update();

            return (DisplayWebPageResult.DoneNoProblems);
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsJournalWizardHandler))
                return false;
            return true;
        }
        #endregion
    }

    public class SimpleTemplateWebSiteSettingsWizard : IWizardHandler
    {
        #region Instance Variables
        IWizardFactory wizardFactory;
        #endregion
        #region Constructor
        public SimpleTemplateWebSiteSettingsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #endregion
        #region IWizardHandler Members

        /// <summary>
        /// Takes in the currently active leaf wizard and returns the appropriate 
        /// page handler to transition to.
        /// </summary>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // The tests run top to bottom and the first match wins; the generic test matches only
            // HtmlEditorWizard<WebSiteSettings>. For example, a JournalTitleFontWizard fails the
            // first three tests and yields the journal settings handler, while
            // FrontPageStyleWizard leads to the start page itself rather than to a settings page.
            if (CurrentActiveLeafWizard is FrontPageStyleWizard
                || CurrentActiveLeafWizard is FrontPagePictureWizard
                || CurrentActiveLeafWizard is HtmlEditorWizard<WebSiteSettings>)
                return wizardFactory.CreateStartPageWizardHandler();
            else if (CurrentActiveLeafWizard is FrontPageTextFontWizard
                || CurrentActiveLeafWizard is FrontPageLinkFontWizard)
                return wizardFactory.CreateWebSiteSettingsStartPageWizardHandler();
            else if (CurrentActiveLeafWizard is PedigreePageLinkFontWizard)
                return wizardFactory.CreateWebSiteSettingsPedigreeWizardHandler();
            else if (CurrentActiveLeafWizard is JournalDateFontWizard
                || CurrentActiveLeafWizard is JournalEntryFontWizard
                || CurrentActiveLeafWizard is JournalLinkFontWizard
                || CurrentActiveLeafWizard is JournalTitleFontWizard)
                return wizardFactory.CreateWebSiteSettingsJournalWizardHandler();
            else
            {
                // Any other leaf, including null, gets the general settings handler, since an is
                // test on null is false.
                return wizardFactory.CreateWebSiteSettingsWizardHandler();
            }
        }
        #endregion
    }

    public class SimpleTemplateWebsiteSettingsClickWizard : IClickHandler
    {
        #region Instance Variables
        IWizardFactory wizardFactory;
        #endregion
        #region Constructor
        public SimpleTemplateWebsiteSettingsClickWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #endregion

        #region Public Methods

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            // The click arguments are never examined, so every click leads to the general settings
            // handler.
            return wizardFactory.CreateWebSiteSettingsWizardHandler();
        }

        #endregion
    }

}
