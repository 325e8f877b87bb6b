/*
 * Groups named tables and relations and links each of them back to the set. The set is in turn
 * attached to a store, whose connection the tables use for SQL. Loading and table creation are
 * passed on to every table in the set.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbSet
    {
        private string _name;
        private DataCollection<DbTable> _tables;
        private DataCollection<DbRelation> _relations;
        private DbStore _store;

        public DbSet(string name, params DbTable[] tables)
            : this(name, tables, null)
        {
        }

        /// <summary>
        /// A null relations array is allowed and gives an empty relation collection. Duplicate
        /// table or relation names throw when they are added to the dictionary.
        /// </summary>
        public DbSet(string name, DbTable[] tables, params DbRelation[] relations)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (tables == null)
            {
                throw new ArgumentNullException("tables");
            }

            if (tables.Length == 0)
            {
                throw new ArgumentOutOfRangeException("tables", "At least one table is required.");
            }

            _name = name;
            
            Dictionary<string, DbTable> tableDictionary = new Dictionary<string, DbTable>();

            foreach (DbTable table in tables)
            {
                if (table == null)
                {
                    throw new ArgumentNullException("tables", "All tables must not be null.");
                }

                tableDictionary.Add(table.Name, table);
                // Tables reach the store's connection through this back-reference, so Load and
                // CreateTables need the set to be attached to a DbStore first.
                table.Set = this;
            }

            _tables = new DataCollection<DbTable>(tableDictionary);
            
            Dictionary<string, DbRelation> relationDictionary = new Dictionary<string, DbRelation>();

            if (relations != null)
            {
                foreach (DbRelation relation in relations)
                {
                    if (relation == null)
                    {
                        throw new ArgumentNullException("relations", "All relations must not be null.");
                    }

                    relationDictionary.Add(relation.Name, relation);
                    relation.Set = this;
                }
            }

            _relations = new DataCollection<DbRelation>(relationDictionary);
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public DataCollection<DbTable> Tables
        {
            get
            {
                return _tables;
            }
        }

        internal DbStore Store
        {
            get
            {
                return _store;
            }
            set
            {
                _store = value;
            }
        }

        /// <summary>
        /// Each table reads its stored rows into memory. Rows loaded this way get no foreign key
        /// checks, so the order of tables does not affect validation.
        /// </summary>
        internal void Load()
        {
            foreach (DbTable table in _tables)
            {
                table.Load();
            }
        }

        /// <summary>
        /// Issues a CREATE TABLE statement for each table.
        /// </summary>
        public void CreateTables()
        {
            foreach (DbTable table in this.Tables)
            {
                table.Create();
            }
        }
    }
}
