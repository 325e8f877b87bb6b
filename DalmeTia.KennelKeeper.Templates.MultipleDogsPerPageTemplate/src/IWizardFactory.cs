/*
 * Contract for an object that builds the page handlers this template's wizards use. It has one
 * creation method for each page or settings area, twelve in all, each returning an IPageHandler so
 * callers depend on no concrete handler type.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	public interface IWizardFactory
	{
		IPageHandler CreateStartPageWizardHandler ();
		IPageHandler CreateDogWizardHandler ();
		IPageHandler CreateWebSiteSettingsWizardHandler ();
		IPageHandler CreateWebSiteSettingsStartPictureWizardHandler ();
		IPageHandler CreateWebSiteSettingsPedigreeWizardHandler ();
		IPageHandler CreateWebSiteSettingsJournalWizardHandler ();
		IPageHandler CreateKennelInformationWizardHandler ();
		IPageHandler CreateNewsPageWizardHandler ();
		IPageHandler CreateNewsPageClickHandler ();
		IPageHandler CreateLinksPageWizardHandler ();
		IPageHandler CreateHistoryPageWizardHandler ();
		IPageHandler CreatePedigreePageWizardHandler ();
	}
}
