/*
 * Connects entity data stores to the database and to object versioning. Stores are created through
 * the versioning controller and registered one per entity type. Load groups them by set name into
 * database sets, then either creates tables and default data or reads every store's rows and then
 * its relationships. Changes are made between BeginNewVersion and CommitCurrentVersion, which at
 * version 1 writes changed entities in one transaction before committing the version. Load must
 * run before a commit that writes, because it builds the store those writes use.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using DalmeTia.KennelKeeper.DataAccess;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class EntityController
    {
        /// <summary>
        /// Holds the store, set and table for one changed entity. These are resolved before the
        /// transaction opens, so a failed lookup throws before anything is written.
        /// </summary>
        private struct EntityEntry
        {
            public IEntity Entity;
            public IEntityDataStore EntityDataStore;
            public DbSet Set;
            public DbTable Table;

            public EntityEntry(
                IEntity entity,
                IEntityDataStore entityDataStore,
                DbSet set,
                DbTable table )
            {
                Entity = entity;
                EntityDataStore = entityDataStore;
                Set = set;
                Table = table;
            }
        }

        private DbConnection _connection;
        /// <summary>
        /// Null until Load builds it from the grouped sets.
        /// </summary>
        private DbStore _store;
        /// <summary>
        /// Holds one store per entity type, keyed by the type of its entities. Commits look a store
        /// up by entity.GetType(), so that exact runtime type must be registered.
        /// </summary>
        private Dictionary<Type, IEntityDataStore> _entityDataStores = new Dictionary<Type, IEntityDataStore>();
        private VersionedObjectController _versionedObjectController = new VersionedObjectController();

        public EntityController( DbConnection connection )
        {
            _connection = connection;
        }

        /// <summary>
        /// The shorter overloads pass null for the display-name getter, the comparison or both, and
        /// forward to the four-argument form.
        /// </summary>
        public EntityDataStore<T> CreateEntityDataStore<T>(
            string setName,
            string tableName )
            where T : Entity<T>, new()
        {
            return CreateEntityDataStore<T>( setName, tableName, null, null );
        }

        public EntityDataStore<T> CreateEntityDataStore<T>(
            string setName,
            string tableName,
            GetDisplayName<T> getDisplayName )
            where T : Entity<T>, new()
        {
            return CreateEntityDataStore<T>( setName, tableName, getDisplayName, null );
        }

        public EntityDataStore<T> CreateEntityDataStore<T>(
            string setName,
            string tableName,
            Comparison<T> comparison )
            where T : Entity<T>, new()
        {
            return CreateEntityDataStore<T>( setName, tableName, null, comparison );
        }

        public EntityDataStore<T> CreateEntityDataStore<T>(
            string setName,
            string tableName,
            GetDisplayName<T> getDisplayName,
            Comparison<T> comparison )
            where T : Entity<T>, new()
        {
            // The store is created through the versioning controller and initialized with that
            // same controller, so it takes part in the controller's versions.
            EntityDataStore<T> entityDataStore
                = _versionedObjectController.CreateVersionedObject<EntityDataStore<T>>();
            entityDataStore.Initialize(
                _versionedObjectController,
                setName,
                tableName,
                getDisplayName,
                comparison );

            // Dictionary.Add throws if a store was already created for the same entity type.
            _entityDataStores.Add( ( (IEntityDataStore)entityDataStore ).EntityType, entityDataStore );

            return entityDataStore;
        }

        public EntityDataStore<T> GetEntityDataStore<T>()
            where T : Entity<T>, new()
        {
            // Throws KeyNotFoundException if no store was created for T.
            return (EntityDataStore<T>)_entityDataStores[ typeof( T ) ];
        }

        public void Load( bool createTables )
        {
            var schemaManager = new SchemaManager();

            // Stores that share a set name are grouped so each set gets one schema. For example,
            // three stores with set names A, A and B give two DbSets.
            var entityDataStoreListsBySetName = new Dictionary<string, List<IEntityDataStore>>();

            foreach ( IEntityDataStore entityDataStore in _entityDataStores.Values )
            {
                List<IEntityDataStore> entityDataStoreList;

                if ( !entityDataStoreListsBySetName.TryGetValue( entityDataStore.SetName, out entityDataStoreList ) )
                {
                    entityDataStoreList = new List<IEntityDataStore>();
                    entityDataStoreListsBySetName.Add( entityDataStore.SetName, entityDataStoreList );
                }

                entityDataStoreList.Add( entityDataStore );
            }

            var sets = new List<DbSet>( entityDataStoreListsBySetName.Count );

            foreach ( List<IEntityDataStore> entityDataStoreList in entityDataStoreListsBySetName.Values )
            {
                // Every list holds at least one store, so element 0 supplies the set name.
                sets.Add( schemaManager.CreateSchema(
                    entityDataStoreList[ 0 ].SetName,
                    entityDataStoreList ) );
            }

            _store = new DbStore( _connection, sets.ToArray() );

            if ( createTables )
            {
                // Table creation and default data share one transaction. CreateDefaultData runs
                // inside a new version, so its changes pass through CommitCurrentVersion.
                using ( DbTransaction transaction = _connection.BeginTransaction() )
                {
                    foreach ( DbSet set in _store.Sets )
                    {
                        set.CreateTables();
                    }

                    BeginNewVersion();

                    DataStore.CreateDefaultData();

                    CommitCurrentVersion();

                    transaction.Commit();
                }
            }
            else
            {
                _store.Load();

                // Entities of every store are loaded before any relationships. LoadRelationships
                // receives this controller, and relationships are initialized from child Guids
                // that may belong to other stores.
                foreach ( IEntityDataStore entityDataStore in _entityDataStores.Values )
                {
                    entityDataStore.LoadEntities( _store.Sets[ entityDataStore.SetName ].Tables[ entityDataStore.TableName ] );
                }

                foreach ( IEntityDataStore entityDataStore in _entityDataStores.Values )
                {
                    entityDataStore.LoadRelationships( _store.Sets[ entityDataStore.SetName ].Tables[ entityDataStore.TableName ], this );
                }
            }
        }

        public void BeginNewVersion()
        {
            _versionedObjectController.BeginNewVersion();
        }

        public void CommitCurrentVersion()
        {
            // The database is written only when committing version 1. At any other version, only
            // the versioning controller's commit runs.
            if ( _versionedObjectController.CurrentVersion == 1 )
            {
                var entityEntries = new List<EntityEntry>( _versionedObjectController.ChangedObjectsInCurrentVersion.Count );

                foreach ( object instance in _versionedObjectController.ChangedObjectsInCurrentVersion )
                {
                    // Changed objects that are not entities, such as the versioned data stores,
                    // are skipped.
                    IEntity entity = instance as IEntity;

                    if ( entity != null )
                    {
                        IEntityDataStore entityDataStore = _entityDataStores[ entity.GetType() ];
                        DbSet set = _store.Sets[ entityDataStore.SetName ];
                        DbTable table = set.Tables[ entityDataStore.TableName ];

                        entityEntries.Add( new EntityEntry(
                            entity,
                            entityDataStore,
                            set,
                            table ) );
                    }
                }

                // Runs three full passes in order: relationship deletions for every entity, then
                // all entity rows, then relationship additions. As a result, no relationship is
                // added before every changed entity row in this commit has been written.
                using ( DbTransaction transaction = _connection.BeginTransaction() )
                {
                    foreach ( EntityEntry entityEntry in entityEntries )
                    {
                        entityEntry.EntityDataStore.CommitRelationshipDeletions(
                            entityEntry.Table,
                            entityEntry.Entity );
                    }

                    foreach ( EntityEntry entityEntry in entityEntries )
                    {
                        entityEntry.EntityDataStore.CommitEntity(
                            entityEntry.Table,
                            entityEntry.Entity );
                    }

                    foreach ( EntityEntry entityEntry in entityEntries )
                    {
                        entityEntry.EntityDataStore.CommitRelationshipAdditions(
                            entityEntry.Table,
                            entityEntry.Entity,
                            entityEntry.Set );
                    }

                    // If any pass throws, the transaction is not committed and the versioning
                    // commit below is not reached.
                    transaction.Commit();
                }
            }

            _versionedObjectController.CommitCurrentVersion();
        }

        public void RollBackCurrentVersion()
        {
            _versionedObjectController.RollBackCurrentVersion();
        }

        public bool CurrentVersionHasChanges
        {
            // Counts every changed versioned object, not only entities.
            get { return _versionedObjectController.ChangedObjectsInCurrentVersion.Count > 0; }
        }

        public IEnumerable<IEntityDataStore> EntityDataStores
        {
            get { return _entityDataStores.Values; }
        }

        public int CurrentVersion
        {
            get { return _versionedObjectController.CurrentVersion; }
        }
    }
}
