/*
 * Builds a schema description from the entity types. Each data store yields a throwaway entity
 * whose registered fields and relationships become columns of one table with a Guid primary key
 * named Id. A single relationship adds a Guid column to the parent table and a relation to the
 * child's table, while a multi relationship gets its own two-column join table and two relations.
 * All tables are built in a first pass and relations in a second, since a relation may point at a
 * table created later in the loop.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataAccess;
using System.Data;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class SchemaManager
    {
        /// <summary>
        /// Names shared by the generated tables: the key of each entity table, the two columns of
        /// each join table, and the suffixes of a join table's two relation names.
        /// </summary>
        public static String IdColumnName = "Id";
        public static String MultiRelationshipParentColumnName = "Parent";
        public static String MultiRelationshipChildColumnName = "Child";
        public static String MultiRelationshipParentRelationshipSuffix = "_Parent";
        public static String MultiRelationshipChildRelationshipSuffix = "_Child";

        /// <summary>
        /// Pairs a data store with its throwaway entity so that a relationship's child type can be
        /// resolved to the child's table name.
        /// </summary>
        struct DummyEntityEntry
        {
            public IEntityDataStore EntityDataStore;
            public IEntity Entity;

            public DummyEntityEntry(IEntityDataStore entityDataStore, IEntity entity)
            {
                EntityDataStore = entityDataStore;
                Entity = entity;
            }
        }

        /// <summary>
        /// Records a relationship together with the table of the entity that declares it, for use
        /// in the second pass.
        /// </summary>
        struct RelationshipEntry<T> where T : IRelationship
        {
            public String ParentTableName;
            public T Relationship;

            public RelationshipEntry(String parentTableName, T relationship)
            {
                ParentTableName = parentTableName;
                Relationship = relationship;
            }
        }

        /// <summary>
        /// Maps field types to column types; enum and nullable enum types are handled separately in
        /// GetDbTypeForType.
        /// </summary>
        Dictionary<Type, DbType> _typeMapping;

        public SchemaManager()
        {
            _typeMapping = new Dictionary<Type, DbType>();
            _typeMapping.Add(typeof(Boolean), DbType.Boolean);
            _typeMapping.Add(typeof(Boolean?), DbType.Boolean);
            _typeMapping.Add(typeof(Byte[]), DbType.Binary);
            _typeMapping.Add(typeof(DateTime), DbType.DateTime);
            _typeMapping.Add(typeof(DateTime?), DbType.DateTime);
            _typeMapping.Add(typeof(Guid), DbType.Guid);
            _typeMapping.Add(typeof(Guid?), DbType.Guid);
            _typeMapping.Add(typeof(Int32), DbType.Int32);
            _typeMapping.Add(typeof(Int32?), DbType.Int32);
            _typeMapping.Add(typeof(String), DbType.String);
        }

        public DbSet CreateSchema(String name, IEnumerable<IEntityDataStore> entityDataStores)
        {
            var dummyEntities = new Dictionary<Type, DummyEntityEntry>();
            var singleRelationships = new List<RelationshipEntry<ISingleRelationship>>();
            var multiRelationships = new List<RelationshipEntry<IMultiRelationship>>();
            var tables = new Dictionary<String, DbTable>();
            var relations = new List<DbRelation>();

            foreach (var entityDataStore in entityDataStores)
            {
                var dbColumns = new List<DbColumn>();
                dbColumns.Add(new DbColumn(IdColumnName, DbType.Guid, DbColumnOption.PrimaryKey));

                var entity = entityDataStore.CreateDummyEntity();
                // Add throws if two data stores report the same EntityType, and the later lookups
                // throw KeyNotFoundException if a relationship's child type has no store in the
                // list.
                dummyEntities.Add(entityDataStore.EntityType, new DummyEntityEntry(entityDataStore, entity));
                foreach (var field in entity.GetDatabaseBindableFields())
                {
                    DbColumnOption options = DbColumnOption.Regular;
                    // Encrypted replaces Regular; the two options are not combined.
                    if (field.Encrypted)
                        options = DbColumnOption.Encrypted;
                    dbColumns.Add(new DbColumn(field.ColumnName, GetDbTypeForType(field.ValueType), options));
                }
                // Delay-load fields are read through IDatabaseBindableField here for their column
                // name and value type.
                foreach (IDatabaseBindableField field in entity.GetDelayLoadDatabaseBindableFields())
                    dbColumns.Add(new DbColumn(field.ColumnName, GetDbTypeForType(field.ValueType), DbColumnOption.DelayLoad));
                foreach (var relationship in entity.GetSingleRelationships())
                {
                    singleRelationships.Add(new RelationshipEntry<ISingleRelationship>(entityDataStore.TableName, relationship));
                    // The foreign-key column is named after the relationship itself, such as a
                    // JournalPictureJournal column for JournalPicture's link to Journal.
                    dbColumns.Add(new DbColumn(relationship.Name, DbType.Guid));
                }
                foreach (var relationship in entity.GetMultiRelationships())
                    multiRelationships.Add(new RelationshipEntry<IMultiRelationship>(entityDataStore.TableName, relationship));
                // Add throws if two stores share a table name.
                tables.Add(entityDataStore.TableName, new DbTable(entityDataStore.TableName, dbColumns.ToArray()));
            }

            foreach (var entry in singleRelationships)
            {
                var relationship = entry.Relationship;
                // The relation links the child's table to the foreign-key column just added to the
                // parent's table, found by the relationship name.
                relations.Add(new DbRelation(relationship.Name, tables[dummyEntities[relationship.ChildType].EntityDataStore.TableName],
                    new DbColumn[] { tables[entry.ParentTableName].Columns[relationship.Name] }));
            }

            foreach (var entry in multiRelationships)
            {
                var relationship = entry.Relationship;
                // Both columns carry the PrimaryKey option, so together they form the key of the
                // join table.
                var thisIdColumn = new DbColumn(MultiRelationshipParentColumnName, DbType.Guid, DbColumnOption.PrimaryKey);
                var otherIdColumn = new DbColumn(MultiRelationshipChildColumnName, DbType.Guid, DbColumnOption.PrimaryKey);
                // The join table takes the relationship's name, so tables.Add throws if that name
                // matches an entity table or a join table already added.
                tables.Add(relationship.Name, new DbTable(relationship.Name, new DbColumn[] { thisIdColumn, otherIdColumn }));
                // For DogCategoryMembers this adds DogCategoryMembers_Parent to the category's
                // table and DogCategoryMembers_Child to the dog's table.
                relations.Add(new DbRelation(relationship.Name + MultiRelationshipParentRelationshipSuffix, tables[entry.ParentTableName], new DbColumn[] { thisIdColumn }));
                relations.Add(new DbRelation(relationship.Name + MultiRelationshipChildRelationshipSuffix, tables[dummyEntities[relationship.ChildType].EntityDataStore.TableName], new DbColumn[] { otherIdColumn }));
            }

            return new DbSet(name, new List<DbTable>(tables.Values).ToArray(),
                relations.ToArray());
        }

        /// <summary>
        /// Checks the mapping first, then plain enums, then Nullable of an enum, with both enum
        /// cases stored as Int32. Anything else, such as Decimal or Int64, throws
        /// InvalidOperationException naming the type.
        /// </summary>
        private DbType GetDbTypeForType(Type type)
        {
            DbType dbType;
            if (_typeMapping.TryGetValue(type, out dbType))
                return dbType;
            if (type.IsEnum)
                return DbType.Int32;
            if (Nullable.GetUnderlyingType(type) != null && type.GetGenericArguments()[0].IsEnum)
                return DbType.Int32;

            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "There is no corresponding database type for field of type {0}.", type.Name));
        }
    }
}
