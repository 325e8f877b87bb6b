/*
 * Four settings preview pages share one pattern: each navigates to its own settings HTML page,
 * builds a KennelInformationWizardHandler and runs its Update to fill the header and menu, then
 * runs the inherited Update for the settings values. They keep that handler in the inherited
 * _kennelInformationWizardHandler field. Each Equals matches only its own type, so the wizard can
 * tell the pages apart.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class WebSiteSettingsStartPageWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsStartPageWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("webSiteSettingsStartPage.html");

            // The kennel handler is built with a null wizard and only its Update is used, which
            // binds the header and menu without displaying the start page.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            // The base Update then refreshes the settings shown on this page.
            Update();

            return DisplayWebPageResult.UpdateWindow;    
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Type-based: an instance of this class or of a subclass is equal.
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsStartPageWizardHandler))
            {
                return false;
            }

            return true;            
        }
    }

    public class WebSiteSettingsCategoryListWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsCategoryListWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("webSiteSettingsCategoryPage.html");

            // Same sequence as the start page settings, aimed at the category page.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();

            return DisplayWebPageResult.UpdateWindow;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsCategoryListWizardHandler))
            {
                return false;
            }

            return true;
        }
    }

    public class WebSiteSettingsPedigreeWizardHandler : WebSiteSettingsWizardHandler
    {
        public WebSiteSettingsPedigreeWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {

            // Pedigree settings page; the header and menu are filled the same way.
            updateWeb.GoToUrl("websiteSettingsPedigree.html");

            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();

            return DisplayWebPageResult.UpdateWindow;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsPedigreeWizardHandler))
            {
                return false;
            }

            return true;
        }
    }
    public class WebSiteSettingsJournalWizardHandler : WebSiteSettingsWizardHandler
    {       
        public WebSiteSettingsJournalWizardHandler(IWizard wiz)
            : base(wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // The journal font settings are previewed on the news settings page.
            updateWeb.GoToUrl("websiteSettingsNews.html");

            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);
            _kennelInformationWizardHandler.Update();
            Update();

            return DisplayWebPageResult.UpdateWindow;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is WebSiteSettingsJournalWizardHandler))
            {
                return false;
            }

            return true;
        }
    }
}
