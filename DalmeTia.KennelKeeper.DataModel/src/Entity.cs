/*
 * Base for every persisted entity. Derived constructors register their columns and relationships
 * through the Create methods, which add them to per-kind lists and subscribe the entity to their
 * change events. A field or relationship that is about to change calls the inherited
 * ChangeOccurring, and once it has changed the entity raises its own Changed event. SchemaManager
 * reads these lists from a throwaway instance to build tables. Clone and RevertTo copy state
 * between two versions by pairing the lists index by index, which works because both instances ran
 * the same constructors in the same order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public abstract class Entity<T> : VersionedObject<T>, IEntity where T : Entity<T>, new()
    {
        /// <summary>
        /// Marked NonSerialized so subscribers are not serialized along with the entity.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EntityEventArgs<T>> Changed;
        [field: NonSerialized]
        public event EventHandler<EntityEventArgs<T>> Deleted;

        private Guid _id;
        private DatabaseBindableField<DateTime?> _toDoTimeStamp;
        private DatabaseBindableField<String> _toDoNote; 
        
        /// <summary>
        /// Registration lists, filled in constructor order; every instance of one type gets the
        /// same sequence, which is what lets Clone and RevertTo match entries by position.
        /// </summary>
        private List<IDatabaseBindableField> _databaseBindableFields = new List<IDatabaseBindableField>();
        private List<DelayLoadDatabaseBindableField> _delayLoadDatabaseBindableFields = new List<DelayLoadDatabaseBindableField>();
        private List<ISingleRelationship> _singleRelationships = new List<ISingleRelationship>();
        private List<IMultiRelationship> _multiRelationships = new List<IMultiRelationship>();

        protected Entity()
        {
            // The base constructor runs before the derived one, so these two are the first entries
            // of the field list for every entity type.
            _toDoTimeStamp = CreateDatabaseBindableField<DateTime?>(default(DateTime?), "ToDoTimeStamp");
            _toDoNote = CreateDatabaseBindableField<String>(String.Empty, "ToDoNote");
        }

        /// <summary>
        /// Until this is called, Id stays Guid.Empty.
        /// </summary>
        internal void Initialize(Guid id)
        {
            _id = id;
        }

        public Guid Id
        {
            get { return _id; }
        }

        public BindableField<DateTime?> ToDoTimeStamp
        {
            get { return _toDoTimeStamp; }
        }

        public BindableField<String> ToDoNote
        {
            get { return _toDoNote; }
        }

        /// <summary>
        /// The argument is not used; subscribers get the entity itself, cast to T, which works only
        /// when a type passes itself as T, as DogCategory : Entity&lt;DogCategory&gt; does.
        /// </summary>
        protected void OnChanged(EventArgs e)
        {
            if (Changed != null)
                Changed(this, new EntityEventArgs<T>((T)this));
        }

        protected void OnDeleted(EventArgs e)
        {
            if (Deleted != null)
                Deleted(this, new EntityEventArgs<T>((T)this));
        }

        /// <summary>
        /// ChangeOccurring runs first, while relationships are still set. Then every single and
        /// multi relationship drops its links, then base.Delete runs, and only after that are
        /// Deleted subscribers told.
        /// </summary>
        public void Delete()
        {
            ChangeOccurring();
            foreach (var relationship in GetRelationships())
                relationship.UnrelateAll();
            base.Delete();
            OnDeleted(EventArgs.Empty);
        }

        public IDatabaseBindableField[] GetDatabaseBindableFields()
        {
            return _databaseBindableFields.ToArray();
        }

        public DelayLoadDatabaseBindableField[] GetDelayLoadDatabaseBindableFields()
        {
            return _delayLoadDatabaseBindableFields.ToArray();
        }

        public ISingleRelationship[] GetSingleRelationships()
        {
            return _singleRelationships.ToArray();
        }

        public IMultiRelationship[] GetMultiRelationships()
        {
            return _multiRelationships.ToArray();
        }

        /// <summary>
        /// Single relationships come before multi ones, and Clone and RevertTo pair entries by
        /// index in this combined order.
        /// </summary>
        internal IRelationship[] GetRelationships()
        {
            var relationships = new List<IRelationship>();
            relationships.AddRange(GetSingleRelationships());
            relationships.AddRange(GetMultiRelationships());
            return relationships.ToArray();
        }

        bool IEntity.IsDeleted
        {
            get { return base.Deleted; }
        }

        protected DatabaseBindableField<TValue> CreateDatabaseBindableField<TValue>(TValue value, String columnName)
        {
            return CreateDatabaseBindableField(value, columnName, false);
        }

        /// <summary>
        /// The new field reports Changing and Changed to this entity's handlers, which ties every
        /// column edit into versioning and the Changed event.
        /// </summary>
        protected DatabaseBindableField<TValue> CreateDatabaseBindableField<TValue>(TValue value, String columnName, Boolean encrypted)
        {
            var newField = new DatabaseBindableField<TValue>(value, columnName, encrypted, DatabaseBindableField_Changing, DatabaseBindableField_Changed);
            _databaseBindableFields.Add(newField);
            return newField;
        }

        /// <summary>
        /// Delay-load fields are kept in their own list, so SchemaManager gives them DelayLoad
        /// columns and Clone copies them with InitializeData.
        /// </summary>
        protected DelayLoadDatabaseBindableField CreateDelayLoadDatabaseBindableField(String columnName)
        {
            var newField = new DelayLoadDatabaseBindableField(columnName);
            _delayLoadDatabaseBindableFields.Add(newField);
            return newField;
        }

        protected SingleRelationship<T, TChild> CreateSingleRelationship<TChild>(String name) where TChild : Entity<TChild>, new()
        {
            var newRelationship = new SingleRelationship<T, TChild>(name, (T)this, IRelationship_Changing, IRelationship_Changed);
            _singleRelationships.Add(newRelationship);
            return newRelationship;
        }

        protected MultiRelationship<T, TChild> CreateMultiRelationship<TChild>(String name) where TChild : Entity<TChild>, new()
        {
            return CreateMultiRelationship<TChild>(name, null);
        }

        protected MultiRelationship<T, TChild> CreateMultiRelationship<TChild>(String name, Comparison<TChild> comparison) where TChild : Entity<TChild>, new()
        {
            var newRelationship = new MultiRelationship<T, TChild>(name, (T)this, IRelationship_Changing, IRelationship_Changed, comparison);
            _multiRelationships.Add(newRelationship);
            return newRelationship;
        }

        /// <summary>
        /// Field and relationship handlers share one path: Changing feeds ChangeOccurring, and
        /// Changed raises the entity's Changed event.
        /// </summary>
        protected void DatabaseBindableField_Changing(object sender, EventArgs e)
        {
            ChangeOccurring();
        }

        protected void DatabaseBindableField_Changed(object sender, EventArgs e)
        {
            OnChanged(e);
        }

        protected void IRelationship_Changing(object sender, EventArgs e)
        {
            ChangeOccurring();
        }

        protected void IRelationship_Changed(object sender, EventArgs e)
        {
            OnChanged(e);
        }

        #region VersionedObject<T> Implementation

        protected sealed override T Clone()
        {
            var newVersion = new T();

            var fields = GetDatabaseBindableFields();
            var newFields = newVersion.GetDatabaseBindableFields();
            for (var i = 0; i < fields.Length; i++)
                newFields[i].InitializeValue(fields[i]);
            var lazyFields = GetDelayLoadDatabaseBindableFields();
            var newLazyFields = newVersion.GetDelayLoadDatabaseBindableFields();
            for (var i = 0; i < lazyFields.Length; i++)
                newLazyFields[i].InitializeData(lazyFields[i]);

            var relationships = GetRelationships();
            var newRelationships = newVersion.GetRelationships();
            for (var i = 0; i < relationships.Length; i++)
                newRelationships[i].InitializeValue(relationships[i]);
            return newVersion;
        }

        /// <summary>
        /// Restores ordinary fields with SetValue and relationships through their own RevertTo,
        /// each matched by index with the old version's entry. A SingleRelationship raises change
        /// events only when its child differs.
        /// </summary>
        protected sealed override void RevertTo(T oldVersion)
        {
            var oldFields = oldVersion.GetDatabaseBindableFields();
            var fields = GetDatabaseBindableFields();
            for (var i = 0; i < oldFields.Length; i++)
                fields[i].SetValue(oldFields[i].GetValue());

            var oldRelationships = oldVersion.GetRelationships();
            var relationships = GetRelationships();
            for (var i = 0; i < oldRelationships.Length; i++)
                relationships[i].RevertTo(oldRelationships[i]);
        }

        #endregion
    }
}
