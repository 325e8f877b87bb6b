/*
 * Keeps every entity of one type in a Guid-keyed dictionary and moves those entities between the
 * object model and DbTable rows. The store is versioned: Clone snapshots which entities it holds,
 * and RevertTo restores that membership. Initialize supplies the versioning controller, set and
 * table names, display-name delegate and sort order. LoadRelationships finds each row's entity in
 * the dictionary, so LoadEntities must have filled it first. Dictionary additions and removals,
 * and each entity's Changed event, are passed on to listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataAccess;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public sealed class EntityDataStore<T> : VersionedObject<EntityDataStore<T>>, IEntityDataStore, IChangeNotification
        where T : Entity<T>, new()
    {
        /// <summary>
        /// Replaced by Initialize with a dictionary sorted by the given comparison.
        /// </summary>
        BindableDictionary<Guid, T> _entities = new BindableDictionary<Guid, T>();

        public EntityDataStore()
        {
            // The constructor subscribes before anything is added, so every entity that enters the
            // dictionary raises Entity_Changed and loses that handler when it leaves. Both moves
            // are passed on as the IEntityDataStore events.
            _entities.ItemAdded += Entities_ItemAdded;
            _entities.ItemRemoved += Entities_ItemRemoved;
        }

        /// <summary>
        /// Raised for a Changed event from any entity currently in the dictionary.
        /// </summary>
        public event EventHandler<EntityEventArgs<T>> EntityChanged;

        private event EventHandler<EventArgs> _changed;

        public BindableDictionary<Guid, T> Entities
        {
            get
            {
                return _entities;
            }
        }

        /// <summary>
        /// Hooks the entity's Changed event, then raises the untyped ItemAdded event with the
        /// entity as an IEntity.
        /// </summary>
        private void Entities_ItemAdded(object sender, AddItemEventArgs<Guid, T> e)
        {
            e.Item.Value.Changed += Entity_Changed;
            if (_itemAdded != null)
                _itemAdded(this, new AddItemEventArgs<Guid, IEntity>(e.Item.Key, e.Item.Value));
        }

        private void Entities_ItemRemoved(object sender, RemoveItemEventArgs<Guid, T> e)
        {
            e.Item.Value.Changed -= Entity_Changed;
            if (_itemRemoved != null)
                _itemRemoved(this, new RemoveItemEventArgs<Guid, IEntity>(e.Item.Key, e.Item.Value));
        }

        /// <summary>
        /// One entity change raises both the typed EntityChanged event and
        /// IChangeNotification.Changed, with the same arguments.
        /// </summary>
        private void Entity_Changed(object sender, EntityEventArgs<T> e)
        {
            if (EntityChanged != null)
            {
                EntityChanged(this, e);
            }
            if (_changed != null)
            {
                _changed(this, e);
            }
        }

        /// <summary>
        /// ChangeOccurring runs before the dictionary changes. The entity gets a fresh Guid as its
        /// key and subscribes Deleted, so deleting it later removes it from the store.
        /// </summary>
        public T CreateEntity()
        {
            ChangeOccurring();
            T entity = _versionedObjectController.CreateVersionedObject<T>();
            entity.Initialize(Guid.NewGuid());
            _entities.Add(entity.Id, entity);

            entity.Deleted += _entity_Deleted;
            return entity;
        }

        /// <summary>
        /// Removing the entry also raises ItemRemoved, which unhooks Changed, so both handlers are
        /// gone afterward.
        /// </summary>
        private void _entity_Deleted(object sender, EntityEventArgs<T> e)
        {
            ChangeOccurring();

            e.Entity.Deleted -= _entity_Deleted;
            _entities.Remove(e.Entity.Id);
        }

        protected override EntityDataStore<T> Clone()
        {
            EntityDataStore<T> clonedDataStore = new EntityDataStore<T>();

            foreach (KeyValuePair<Guid, T> entityPair in _entities)
            {
                clonedDataStore._entities.Add(entityPair.Key, entityPair.Value);
                entityPair.Value.Changed -= clonedDataStore.Entity_Changed;
            }

            return clonedDataStore;
        }

        /// <summary>
        /// Keys to remove are gathered first, so the dictionary is not changed while it is being
        /// enumerated. For example, with current {A,B,C} and old {A,D}, B and C are removed, D is
        /// added back and A is left alone. Entities that leave lose the Deleted handler, and
        /// entities that return regain it.
        /// </summary>
        protected override void RevertTo(EntityDataStore<T> oldVersion)
        {
            List<Guid> keysToRemove = new List<Guid>();
            foreach (KeyValuePair<Guid, T> entityPair in _entities)
            {
                if (!oldVersion._entities.ContainsKey(entityPair.Key))
                {
                    keysToRemove.Add(entityPair.Key);
                    entityPair.Value.Deleted -= _entity_Deleted;
                }
            }

            foreach (Guid keyToRemove in keysToRemove)
            {
                _entities.Remove(keyToRemove);
            }

            foreach (KeyValuePair<Guid, T> oldEntityPair in oldVersion._entities)
            {
                if (!_entities.ContainsKey(oldEntityPair.Key))
                {
                    _entities.Add(oldEntityPair.Key, oldEntityPair.Value);
                    oldEntityPair.Value.Deleted += _entity_Deleted;
                }
            }
        }

        /// <summary>
        /// DBNull becomes null. An integral value for an enum or nullable enum becomes that enum:
        /// for example, 1 for UploadHostType becomes UploadHostType.FtpServer. Any other value is
        /// returned unchanged.
        /// </summary>
        static object GetRealValueForDbValue(object dbValue, Type realType)
        {
            if (dbValue == DBNull.Value)
            {
                return null;
            }

            if (realType.IsEnum)
            {
                return Enum.ToObject(realType, dbValue);
            }

            Type nullableType = Nullable.GetUnderlyingType(realType);
            if (nullableType != null && nullableType.IsEnum)
            {
                return Enum.ToObject(nullableType, dbValue);
            }

            return dbValue;
        }

        #region IEntityDataStore implementation

        /// <summary>
        /// Replaces the dictionary built by the constructor with one ordered by the given
        /// comparison, so the dictionary's two handlers are subscribed again here. Call before
        /// loading or creating entities, since earlier entries would be dropped.
        /// </summary>
        internal void Initialize(VersionedObjectController versionedObjectController, string setName, string tableName, GetDisplayName<T> getDisplayName, Comparison<T> comparison)
        {
            _versionedObjectController = versionedObjectController;
            _setName = setName;
            _tableName = tableName;
            _getDisplayName = getDisplayName;
            _entities = new BindableDictionary<Guid, T>(comparison);
            _entities.ItemAdded += Entities_ItemAdded;
            _entities.ItemRemoved += Entities_ItemRemoved;
        }

        private DalmeTia.KennelKeeper.ObjectVersioning.VersionedObjectController _versionedObjectController;

        private string _setName;
        Type IEntityDataStore.EntityType
        {
            get
            {
                return typeof(T);
            }
        }

        string IEntityDataStore.SetName
        {
            get
            {
                return _setName;
            }
        }

        private string _tableName;
        string IEntityDataStore.TableName
        {
            get
            {
                return _tableName;
            }
        }

        /// <summary>
        /// Built with new T only, so it never goes through the versioning controller, has no Id and
        /// is not added to the dictionary.
        /// </summary>
        IEntity IEntityDataStore.CreateDummyEntity()
        {
            return new T();
        }

        /// <summary>
        /// Each row becomes an entity keyed by its Id column. Plain fields are set from columns of
        /// the same name, passing through enum conversion. Delay-load fields receive only their
        /// DbField, so their data is not read here. ChangeOccurring is not called while loading.
        /// </summary>
        void IEntityDataStore.LoadEntities(DbTable table)
        {
            foreach (DbRow row in table.Rows)
            {
                T entity = _versionedObjectController.CreateVersionedObject<T>();
                entity.Initialize((Guid)row.Fields[SchemaManager.IdColumnName].Value);
                IDatabaseBindableField[] dataFields = entity.GetDatabaseBindableFields();
                foreach (IDatabaseBindableField bindableField in dataFields)
                {
                    object dbValue = row.Fields[bindableField.ColumnName].Value;
                    bindableField.SetValue(GetRealValueForDbValue(dbValue, bindableField.ValueType));
                }

                DelayLoadDatabaseBindableField[] delayLoadDataFields = entity.GetDelayLoadDatabaseBindableFields();
                foreach (DelayLoadDatabaseBindableField bindableField in delayLoadDataFields)
                {
                    bindableField.InitializeField(row.Fields[bindableField.ColumnName]);
                }
                _entities.Add(entity.Id, entity);
                entity.Deleted += _entity_Deleted;
            }
        }

        GetDisplayName<T> _getDisplayName;
        void IEntityDataStore.LoadRelationships(DbTable table, EntityController entityController)
        {
            foreach (DbRow row in table.Rows)
            {
                // Requires LoadEntities to have already added the entity with this row's Id.
                T entity = _entities[(Guid)row.Fields[SchemaManager.IdColumnName].Value];
                ISingleRelationship[] singleRelationships = entity.GetSingleRelationships();
                foreach (ISingleRelationship singleRelationship in singleRelationships)
                {
                    // The column named after the relationship holds the child's Guid. DBNull
                    // leaves the relationship unset.
                    object databaseValue = row.Fields[singleRelationship.Name].Value;
                    if (databaseValue != DBNull.Value)
                    {
                        singleRelationship.InitializeValue(entityController, (Guid)databaseValue);
                    }
                }

                IMultiRelationship[] multiRelationships = entity.GetMultiRelationships();
                foreach (IMultiRelationship multiRelationship in multiRelationships)
                {
                    // Link rows are reached through the row relation named after the relationship
                    // plus the suffix. Each link row gives one child Id, and the whole list, empty
                    // if there are no rows, is passed in one call.
                    DbRow[] childRows = row.GetChildRows(multiRelationship.Name + SchemaManager.MultiRelationshipParentRelationshipSuffix);
                    List<Guid> childIds = new List<Guid>();
                    foreach (DbRow childRow in childRows)
                    {
                        childIds.Add((Guid)childRow.Fields[SchemaManager.MultiRelationshipChildColumnName].Value);
                    }
                    multiRelationship.InitializeValue(entityController, childIds);
                }
            }
        }

        /// <summary>
        /// Runs only when the table already has a row for the entity. A single relationship column
        /// is kept only when it equals ChildId. Otherwise it is cleared, even when ChildId points
        /// to a different child: stored X with ChildId Y is cleared here and then written as Y by
        /// CommitRelationshipAdditions.
        /// </summary>
        void IEntityDataStore.CommitRelationshipDeletions(DbTable table, IEntity entity)
        {
            DbRow row;
            if (table.Rows.TryFind(out row, entity.Id))
            {
                foreach (ISingleRelationship singleRelationship in entity.GetSingleRelationships())
                {
                    DbField relationshipField = row.Fields[singleRelationship.Name];
                    if (singleRelationship.ChildId != null)
                    {
                        if (singleRelationship.ChildId.Equals(relationshipField.Value))
                        {
                            // We are not changing anything.

                            continue;
                        }
                    }

                    // If we get here, we need to remove the relationship.

                    relationshipField.Value = DBNull.Value;
                }

                // Deletes link rows whose child Id is no longer in the relationship's ChildIds.
                foreach (IMultiRelationship multiRelationship in entity.GetMultiRelationships())
                {
                    DbRow[] childRows = row.GetChildRows(multiRelationship.Name + SchemaManager.MultiRelationshipParentRelationshipSuffix);
                    List<Guid> childIds = multiRelationship.ChildIds;
                    foreach (DbRow childRow in childRows)
                    {
                        if (!childIds.Contains((Guid)childRow.Fields[SchemaManager.MultiRelationshipChildColumnName].Value))
                        {
                            childRow.Delete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An existing row is deleted when the entity is, and otherwise only changed fields are
        /// written. A deleted entity that never had a row writes nothing. A new entity gets a new
        /// row holding its Id and every field.
        /// </summary>
        void IEntityDataStore.CommitEntity(DbTable table, IEntity entity)
        {
            DbRow row;
            if (table.Rows.TryFind(out row, entity.Id))
            {
                if (entity.IsDeleted)
                {
                    row.Delete();
                    return;
                }

                foreach (IDatabaseBindableField bindableField in entity.GetDatabaseBindableFields())
                {
                    DbField databaseField = row.Fields[bindableField.ColumnName];
                    object oldDatabaseValue = databaseField.Value;
                    object newDatabaseValue = bindableField.GetValue();

                    // A field is written when old is null and new is not, or when old is not null
                    // and differs from new. For example, old 5 and new 5 is skipped, while old "a"
                    // and new "b" is written.
                    if ((oldDatabaseValue == null && newDatabaseValue != null) ||
                        (oldDatabaseValue != null && !oldDatabaseValue.Equals(newDatabaseValue)))
                    {
                        databaseField.Value = newDatabaseValue;
                    }
                }


                foreach (DelayLoadDatabaseBindableField bindableField in entity.GetDelayLoadDatabaseBindableFields())
                {
                    // A delay-load field that was never read or set is skipped, so its stored data
                    // is neither fetched nor rewritten.
                    if (!bindableField.Loaded)
                    {
                        continue;
                    }

                    IDatabaseBindableField inModelField = bindableField;
                    DbField databaseField = row.Fields[inModelField.ColumnName];
                    object oldDatabaseValue = databaseField.Value;
                    object newDatabaseValue = inModelField.GetValue();

                    if ((oldDatabaseValue == null && newDatabaseValue != null) ||
                        (oldDatabaseValue != null && !oldDatabaseValue.Equals(newDatabaseValue)))
                    {
                        databaseField.Value = bindableField.Value;
                    }
                }
            }
            else
            {
                if (entity.IsDeleted)
                {
                    return;
                }

                row = table.Rows.NewRow();
                row.Fields[SchemaManager.IdColumnName].Value = entity.Id;
                foreach (IDatabaseBindableField bindableField in entity.GetDatabaseBindableFields())
                {
                    row.Fields[bindableField.ColumnName].Value = bindableField.GetValue();
                }

                foreach (DelayLoadDatabaseBindableField bindableField in entity.GetDelayLoadDatabaseBindableFields())
                {
                    row.Fields[bindableField.ColumnName].Value = bindableField.Value;
                }

                table.Rows.AddNew(row);
            }
        }

        /// <summary>
        /// Does nothing when the table has no row for the entity. A null ChildId is skipped here,
        /// because CommitRelationshipDeletions has already cleared that column.
        /// </summary>
        void IEntityDataStore.CommitRelationshipAdditions(DbTable table, IEntity entity, DbSet set)
        {
            DbRow row;
            if (table.Rows.TryFind(out row, entity.Id))
            {
                foreach (ISingleRelationship singleRelationship in entity.GetSingleRelationships())
                {
                    DbField relationshipField = row.Fields[singleRelationship.Name];
                    if (singleRelationship.ChildId != null)
                    {
                        if (!singleRelationship.ChildId.Equals(relationshipField.Value))
                        {
                            relationshipField.Value = singleRelationship.ChildId;
                        }
                    }
                }

                foreach (IMultiRelationship multiRelationship in entity.GetMultiRelationships())
                {
                    DbRow[] childRows = row.GetChildRows(multiRelationship.Name + SchemaManager.MultiRelationshipParentRelationshipSuffix);
                    List<Guid> childIds = multiRelationship.ChildIds;
                    // Each child Id is searched for among the existing link rows. For example,
                    // with ChildIds {A,B} and link rows {A}, only one new row is added, for B.
                    foreach (Guid childId in childIds)
                    {
                        bool foundMatch = false;
                        foreach (DbRow childRow in childRows)
                        {
                            if (childId.Equals( childRow.Fields[SchemaManager.MultiRelationshipChildColumnName].Value))
                            {
                                foundMatch = true;
                                break;
                            }
                        }

                        if (!foundMatch)
                        {
                            DbTable relationshipTable = set.Tables[multiRelationship.Name];
                            DbRow newRow = relationshipTable.Rows.NewRow();
                            newRow.Fields[SchemaManager.MultiRelationshipParentColumnName].Value = entity.Id;
                            newRow.Fields[SchemaManager.MultiRelationshipChildColumnName].Value = childId;

                            relationshipTable.Rows.AddNew(newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Values are returned in the dictionary's order, which is set by the comparison given to
        /// Initialize.
        /// </summary>
        IEnumerable IEntityDataStore.Entities
        {
            get
            {
                return _entities.Values;
            }
        }

        /// <summary>
        /// The entity is cast to T, so an entity of another type throws an InvalidCastException.
        /// The delegate comes from Initialize.
        /// </summary>
        IBindableField<string> IEntityDataStore.GetDisplayName(IEntity entity)
        {
            return _getDisplayName((T)entity);
        }

        /// <summary>
        /// A private backing event, so ItemAdded is raised only from Entities_ItemAdded.
        /// </summary>
        private event EventHandler<AddItemEventArgs<Guid, IEntity>> _itemAdded;
        event EventHandler<AddItemEventArgs<Guid, IEntity>> IEntityDataStore.ItemAdded
        {
            add
            {
                _itemAdded += value;
            }
            remove
            {
                _itemAdded -= value;
            }
        }

        /// <summary>
        /// Raised only from Entities_ItemRemoved.
        /// </summary>
        private event EventHandler<RemoveItemEventArgs<Guid, IEntity>> _itemRemoved;
        event EventHandler<RemoveItemEventArgs<Guid, IEntity>> IEntityDataStore.ItemRemoved
        {
            add
            {
                _itemRemoved += value;
            }
            remove
            {
                _itemRemoved -= value;
            }
        }
        #endregion

        #region IChangeNotification Members

        /// <summary>
        /// Raised from Entity_Changed whenever a contained entity reports a change.
        /// </summary>
        event EventHandler<EventArgs> IChangeNotification.Changed
        {
            add
            {
                _changed += value;
            }
            remove
            {
                _changed -= value;
            }
        }

        #endregion
    }
}
