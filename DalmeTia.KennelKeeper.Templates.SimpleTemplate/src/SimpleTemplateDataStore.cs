/*
 * Holds the template's static store of web site settings entities. RegisterDataStores must run
 * before any other member, because it creates the store through the EntityController under the
 * names "SimpleTemplate" and "SimpleTemplateWebSiteSettings". CreateDefaultData then adds one
 * entity, and WebSiteSettings returns the first entity found.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public static class SimpleTemplateDataStore
    {
        private static EntityDataStore<SimpleTemplateWebSiteSettings> _webSiteSettings;

        public static void RegisterDataStores(EntityController entityController)
        {
            _webSiteSettings = entityController.CreateEntityDataStore<SimpleTemplateWebSiteSettings>("SimpleTemplate", "SimpleTemplateWebSiteSettings");
        }

        public static void CreateDefaultData()
        {
            CreateWebSiteSettings();
        }

        internal static EntityDataStore<SimpleTemplateWebSiteSettings> WebSiteSettingsDataStore { get { return _webSiteSettings; } }
        public static SimpleTemplateWebSiteSettings WebSiteSettings
        {
            get
            {
                // The loop returns on its first pass, giving the first entity the collection
                // yields. It returns null when the store has none; with several entities, which
                // one comes back depends on the collection's enumeration order.
                foreach (SimpleTemplateWebSiteSettings webSiteSettings in _webSiteSettings.Entities.Values)
                {
                    return webSiteSettings;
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
