/*
 * Declares a factory contract with ten parameterless methods, each returning an IPageHandler for
 * one page or wizard area of the template. The news page has both a wizard handler and a separate
 * click handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public interface IWizardFactory
    {
        IPageHandler CreateStartPageWizardHandler();
        IPageHandler CreateDogWizardHandler();
        IPageHandler CreateWebSiteSettingsWizardHandler();
        IPageHandler CreateWebSiteSettingsStartPageWizardHandler();
        IPageHandler CreateWebSiteSettingsPedigreeWizardHandler();
        IPageHandler CreateWebSiteSettingsJournalWizardHandler();
        IPageHandler CreateKennelInformationWizardHandler();
        IPageHandler CreateNewsPageWizardHandler();
        IPageHandler CreateNewsPageClickHandler();
        IPageHandler CreatePedigreePageWizardHandler();
    }
}
