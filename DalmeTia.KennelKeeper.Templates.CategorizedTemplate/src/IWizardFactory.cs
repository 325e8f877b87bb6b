#region Using


using DalmeTia.KennelKeeper.BusinessLogic;
#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Makes the page handlers that open each settings wizard. The two "category list" and two
    /// "pedigree page" comments name different handlers: the WebSiteSettings ones open the site
    /// settings for those pages.
    /// </summary>
    public interface IWizardFactory
    {
        // start page
        IPageHandler CreateStartPageWizardHandler();

        // dog page
        IPageHandler CreateDogWizardHandler();

        // category list
        IPageHandler CreateCategoryListWizardHandler();

        // web site settings
        IPageHandler CreateWebSiteSettingsWizardHandler();

        // start page settings
        IPageHandler CreateWebSiteSettingsStartPageWizardHandler();

        // category list
        IPageHandler CreateWebSiteSettingsCategoryListWizardHandler();

        // pedigree page
        IPageHandler CreateWebSiteSettingsPedigreeWizardHandler();

        // journal
        IPageHandler CreateWebSiteSettingsJournalWizardHandler();

        // kennel information
        IPageHandler CreateKennelInformationWizardHandler();

        // news page
        IPageHandler CreateNewsPageWizardHandler();

        // news page clicked
        IPageHandler CreateNewsPageClickHandler();

        // links page
        IPageHandler CreateLinksPageWizardHandler();

        // history page
        IPageHandler CreateHistoryPageWizardHandler();

        // pedigree page
        IPageHandler CreatePedigreePageWizardHandler();
    }
}
