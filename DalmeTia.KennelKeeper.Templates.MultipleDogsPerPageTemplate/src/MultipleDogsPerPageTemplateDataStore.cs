/*
 * Holds the entity data store for this template's web-site settings in a static field.
 * RegisterDataStores must run before any other member, since the others dereference that field.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public static class MultipleDogsPerPageTemplateDataStore {
        static EntityDataStore<MultipleDogsPerPageTemplateWebSiteSettings> _webSiteSettings;

        static public void RegisterDataStores(EntityController entityController) {
            _webSiteSettings = entityController.CreateEntityDataStore<MultipleDogsPerPageTemplateWebSiteSettings>("MultipleDogsPerPage", "MultipleDogsPerPageTemplateWebSiteSettings");
        }

        static public void CreateDefaultData() {
            CreateWebSiteSettings();
        }

        static internal EntityDataStore<MultipleDogsPerPageTemplateWebSiteSettings> WebSiteSettingsDataStore { get { return _webSiteSettings; } }

        /// <summary>
        /// Returns the first entity found in the store, or null when it holds none. If several
        /// existed, which one comes first depends on the order of the store's Entities dictionary.
        /// </summary>
        static public MultipleDogsPerPageTemplateWebSiteSettings WebSiteSettings { get { foreach (var webSiteSettingsEntity in _webSiteSettings.Entities.Values) return webSiteSettingsEntity; return null; } } // assume only one web site settings

        static internal void CreateWebSiteSettings() { _webSiteSettings.CreateEntity(); }
    }

}
