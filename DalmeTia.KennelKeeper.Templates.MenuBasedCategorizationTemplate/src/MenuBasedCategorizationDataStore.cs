/*
 * Static holder for the template's website settings store. RegisterDataStores must run first,
 * because every other member reads the store field it sets. CreateDefaultData then adds an entity,
 * and WebSiteSettings hands back the first entity found, or null if the store is empty.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	public static class MenuBasedCategorizationDataStore
	{
		private static EntityDataStore<MenuBasedCategorizationWebSiteSettings> _webSiteSettings;

		public static void RegisterDataStores(EntityController entityController)
		{
			// The store is created by the entity controller under the given pair of names, and it
			// replaces any store registered earlier.
			_webSiteSettings = entityController.CreateEntityDataStore<MenuBasedCategorizationWebSiteSettings>("MenuBasedCategorization", "MenuBasedCategorizationWebSiteSettings");
		}

		public static void CreateDefaultData()
		{
			CreateWebSiteSettings();
		}

		internal static EntityDataStore<MenuBasedCategorizationWebSiteSettings> WebSiteSettingsDataStore
		{
			get { return _webSiteSettings; }
		}

		public static MenuBasedCategorizationWebSiteSettings WebSiteSettings
		{
			get
			{
				// The loop returns on its first pass, so this yields whichever entity the Values
				// collection lists first. It falls through to null only when there are no
				// entities.
				foreach (MenuBasedCategorizationWebSiteSettings settings in _webSiteSettings.Entities.Values)
				{
					return settings;
				}
				return null;
			}
		}

		internal static void CreateWebSiteSettings()
		{
			_webSiteSettings.CreateEntity();
		}
	}
}
