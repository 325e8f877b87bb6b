using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// The parts every page shares: the kennel header and menu links, and the stylesheet settings.
	/// </summary>
	public static class CatTemplateUserSpecificWebSiteSettings
	{
		static IPageHandler usrKennelInformation;
		static IPageHandler usrWebSiteSettings;

		/// <summary>
		/// Binds them to the page just loaded. The handlers are made anew each time, so they read
		/// the kennel information and settings of the data file now open.
		/// </summary>
		public static void Update()
		{
			usrKennelInformation = new KennelInformationWizardHandler(null);
			usrWebSiteSettings = new WebSiteSettingsWizardHandler(null);
			usrKennelInformation.Update();
			usrWebSiteSettings.Update();
		}

		public static void Dispose()
		{
			usrKennelInformation.UnRegisterEvents();
			usrWebSiteSettings.UnRegisterEvents();
		}
	}
}
