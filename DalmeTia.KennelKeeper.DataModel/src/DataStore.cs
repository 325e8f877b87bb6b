/*
 * Builds one entity store per record type from a supplied EntityController, keeps them in static
 * fields and hands them out through read-only properties. RegisterDataStores must run first: until
 * then every store property returns null. CreateDefaultData then adds one record each to the
 * kennel-information, upload-settings and website-settings stores. The KennelInformation,
 * UploadSettings and WebSiteSettings properties find those records again by enumerating their
 * store rather than holding a reference. The fields are shared by all callers, and a second
 * registration replaces every store with a new one.
 */
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    /// <summary>
    /// Static access point to all entity stores; RegisterDataStores must run before any property is
    /// read.
    /// </summary>
    public static class DataStore
    {
        /// <summary>
        /// Unused; RecentDogsUI keeps its own RecentDogMaxCount.
        /// </summary>
        private const int RecentDogMaxCount = 5;

        /// <summary>
        /// Only RegisterDataStores writes these fields, so each holds the store from the latest
        /// registration, or null before any.
        /// </summary>
        private static EntityDataStore<Dog> _dogs;
        private static EntityDataStore<KennelInformation> _kennelInformation;
        private static EntityDataStore<Person> _people;
        private static EntityDataStore<Journal> _journal;
        private static EntityDataStore<Picture> _pictures;
        private static EntityDataStore<TemplateData> _templates;
        private static EntityDataStore<ToDo> _toDos;
        private static EntityDataStore<UploadSettings> _uploadSettings;
        private static EntityDataStore<WebSiteSettings> _webSiteSettings;
        private static EntityDataStore<DogPicture> _dogPictures;
        private static EntityDataStore<FrontPagePicture> _frontPagePicture;
        private static EntityDataStore<JournalPicture> _journalPictures;
        private static EntityDataStore<DogCategory> _dogCategories;

        /// <summary>
        /// Every store shares the "Core" set, so all tables end up in one schema.
        /// </summary>
        public static void RegisterDataStores( EntityController entityController )
        {
            // Dogs get a display-name function, which reads each dog's calculated display-name
            // field, and a second function, Dog.Compare. People get only the display-name
            // function, and DogCategories only a two-argument comparison.
            _dogs = entityController.CreateEntityDataStore<Dog>(
                "Core",
                "Dog",
                entity => { return entity.GetDisplayNameCalculatedField(); },
                Dog.Compare );
            // Stores created with only the set and table names get no display-name or comparison
            // function from this class.
            _kennelInformation = entityController.CreateEntityDataStore<KennelInformation>(
                "Core",
                "KennelInformation" );
            _journal = entityController.CreateEntityDataStore<Journal>(
                "Core",
                "Journal" );
            _people = entityController.CreateEntityDataStore<Person>(
                "Core",
                "Person",
                entity => { return entity.DisplayName; } );
            _pictures = entityController.CreateEntityDataStore<Picture>(
                "Core",
                "Picture" );
            _templates = entityController.CreateEntityDataStore<TemplateData>(
                "Core",
                "Template" );
            _toDos = entityController.CreateEntityDataStore<ToDo>(
                "Core",
                "ToDo" );
            _uploadSettings = entityController.CreateEntityDataStore<UploadSettings>(
                "Core",
                "UploadSetting" );
            _webSiteSettings = entityController.CreateEntityDataStore<WebSiteSettings>(
                "Core",
                "WebSiteSettings" );
            _dogPictures = entityController.CreateEntityDataStore<DogPicture>(
                "Core",
                "DogPicture" );
            _frontPagePicture = entityController.CreateEntityDataStore<FrontPagePicture>(
                "Core",
                "FrontPagePicture" );
            _journalPictures = entityController.CreateEntityDataStore<JournalPicture>(
                "Core",
                "JournalPicture" );
            // Categories sort by name through BindingUtilities.Compare.
            _dogCategories = entityController.CreateEntityDataStore<DogCategory>(
                "Core",
                "DogCategory",
                ( x, y ) => { return BindingUtilities.Compare<string>( x.Name, y.Name ); } );
        }

        /// <summary>
        /// Called only inside the table-creation transaction, so each singleton record is created
        /// once, on a new file.
        /// </summary>
        public static void CreateDefaultData()
        {
            // Each call adds one new record without checking for an existing one. Calling
            // CreateDefaultData twice would leave two records per store, and the singleton getters
            // would then return whichever the enumeration yields last.
            CreateKennelInformation();
            CreateUploadSettings();
            CreateWebSiteSettings();
        }

        /// <summary>
        /// These properties return the shared store objects themselves, so callers add, change and
        /// read entities through the same instance.
        /// </summary>
        public static EntityDataStore<DogCategory> DogCategories
        {
            get { return _dogCategories; }
        }

        public static EntityDataStore<DogPicture> DogPictures
        {
            get { return _dogPictures; }
        }

        public static EntityDataStore<Dog> Dogs
        {
            get { return _dogs; }
        }

        public static EntityDataStore<FrontPagePicture> FrontPagePicture
        {
            get { return _frontPagePicture; }
        }

        /// <summary>
        /// Returns the last entity the enumeration yields, or null when the store is empty; with
        /// exactly one record that is the record.
        /// </summary>
        public static KennelInformation KennelInformation
        {
            get
            {
                KennelInformation kennelInformation = null;

                // The record's key is not known here, so the loop walks all values and keeps
                // overwriting. With records A then B in enumeration order, it returns B.
                foreach ( KennelInformation entity in _kennelInformation.Entities.Values )
                {
                    kennelInformation = entity;
                }

                return kennelInformation;
            }
        }

        internal static void CreateKennelInformation()
        {
            // The return value of CreateEntity is discarded; the record is reached later only
            // through the KennelInformation property.
            _kennelInformation.CreateEntity();
        }

        public static EntityDataStore<Journal> Journal
        {
            get { return _journal; }
        }

        public static EntityDataStore<JournalPicture> JournalPictures
        {
            get { return _journalPictures; }
        }

        public static EntityDataStore<Person> People
        {
            get { return _people; }
        }

        public static EntityDataStore<Picture> Pictures
        {
            get { return _pictures; }
        }

        public static EntityDataStore<TemplateData> Templates
        {
            get { return _templates; }
        }

        public static EntityDataStore<ToDo> ToDos
        {
            get { return _toDos; }
        }

        /// <summary>
        /// Same singleton lookup as KennelInformation: null when empty, otherwise the last
        /// enumerated entity.
        /// </summary>
        public static UploadSettings UploadSettings
        {
            get
            {
                UploadSettings uploadSettings = null;

                // This getter reads _uploadSettings without a null check, so it depends on
                // RegisterDataStores having already run.
                foreach ( UploadSettings entity in _uploadSettings.Entities.Values )
                {
                    uploadSettings = entity;
                }

                return uploadSettings;
            }
        }

        public static WebSiteSettings WebSiteSettings
        {
            get
            {
                WebSiteSettings webSiteSettings = null;

                // Unlike the other singleton getters this one tolerates being called before
                // registration and returns null.
                if ( _webSiteSettings != null )
                {
                    // The store is enumerated on every read; callers that need the settings
                    // several times can keep the returned object instead of reading the property
                    // again.
                    foreach ( WebSiteSettings entity in _webSiteSettings.Entities.Values )
                    {
                        webSiteSettings = entity;
                    }
                }

                return webSiteSettings;
            }
        }

        /// <summary>
        /// Like CreateKennelInformation, this method and CreateWebSiteSettings are internal and are
        /// called from CreateDefaultData. Each adds exactly one record and returns nothing.
        /// </summary>
        internal static void CreateUploadSettings()
        {
            _uploadSettings.CreateEntity();
        }

        internal static void CreateWebSiteSettings()
        {
            _webSiteSettings.CreateEntity();
        }
    }
}
