/*
 * Holds the template's site settings store in a static field, so RegisterDataStores must run
 * before any other member reads it. CreateDefaultData adds one settings entity. WebSiteSettings
 * hands back the first entity found, or null when none exists.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public static class CategorizedTemplateDataStore
    {
        private static EntityDataStore<CategorizedTemplateWebSiteSettings> _webSiteSettings;

        public static void RegisterDataStores(EntityController entityController)
        {
            // Calling this again replaces the stored reference.
            _webSiteSettings = entityController.CreateEntityDataStore<CategorizedTemplateWebSiteSettings>("CategorizedTemplate", "CategorizedTemplateWebSiteSettings");
        }

        public static void CreateDefaultData()
        {
            CreateWebSiteSettings();
        }

        internal static EntityDataStore<CategorizedTemplateWebSiteSettings> WebSiteSettingsDataStore
        {
            get { return _webSiteSettings; }
        }

        public static CategorizedTemplateWebSiteSettings WebSiteSettings
        {
            get
            {
                // Returns on the first iteration; if several entities exist, the result depends on
                // the order of Values.
                foreach (CategorizedTemplateWebSiteSettings entity in _webSiteSettings.Entities.Values)
                    return entity;

                return null;
            }
        }

        internal static void CreateWebSiteSettings()
        {
            _webSiteSettings.CreateEntity();
        }
    }
}
