/*
 * Defines a table: its name, its columns, the primary key columns collected from those columns,
 * its relation collections and its in-memory rows. The table creates its row collection at
 * construction. It builds the SQL to create itself, to read its non-delay-load columns into rows,
 * and to match a row by key. The SQL is run on the connection reached through the set's store, so
 * the set must be attached to a store before Load or Create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbTable
    {
        private string _name;
        private DataCollection<DbColumn> _columns;
        /// <summary>
        /// Holds the columns flagged as primary key, in the order they were declared. The array is
        /// empty when no column is flagged, and code that matches rows then uses every column
        /// instead.
        /// </summary>
        private DbColumn[] _primaryKey;
        private DataCollection<DbRelation> _parentRelations;
        private DataCollection<DbRelation> _childRelations;
        private DbRowCollection _rows;
        private DbSet _set;

        public DbTable(string name, params DbColumn[] columns)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (name.Contains("_"))
            {
                throw new ArgumentException("Table name cannot contain underscores.", "name");
            }

            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }

            if (columns.Length == 0)
            {
                throw new ArgumentOutOfRangeException("columns", "At least one column is required.");
            }

            _name = name;
            Dictionary<string, DbColumn> columnDictionary = new Dictionary<string, DbColumn>();
            List<DbColumn> primaryKeyList = new List<DbColumn>();

            foreach (DbColumn column in columns)
            {
                if (column == null)
                {
                    throw new ArgumentNullException("columns", "All columns must not be null.");
                }

                // Duplicate column names throw from the dictionary. Each column is linked back to
                // this table for use in field validation.
                columnDictionary.Add(column.Name, column);

                if (column.PrimaryKey)
                {
                    primaryKeyList.Add(column);
                }

                column.Table = this;
            }

            _columns = new DataCollection<DbColumn>(columnDictionary);
            _primaryKey = primaryKeyList.ToArray();
            _parentRelations = new DataCollection<DbRelation>();
            _childRelations = new DataCollection<DbRelation>();
            // The row collection is created last because it reads PrimaryKey and Columns to size
            // its index.
            _rows = new DbRowCollection(this);
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public DataCollection<DbColumn> Columns
        {
            get
            {
                return _columns;
            }
        }

        public DbColumn[] PrimaryKey
        {
            get
            {
                return _primaryKey;
            }
        }

        public DataCollection<DbRelation> ParentRelations
        {
            get
            {
                return _parentRelations;
            }
        }

        public DataCollection<DbRelation> ChildRelations
        {
            get
            {
                return _childRelations;
            }
        }

        public DbRowCollection Rows
        {
            get
            {
                return _rows;
            }
        }

        internal DbSet Set
        {
            get
            {
                return _set;
            }
            set
            {
                _set = value;
            }
        }

        internal void Load()
        {
            using (DbCommand command = _set.Store.Connection.CreateCommand())
            {
                // Delay-load columns are left out of the query, so loaded rows only get values for
                // the remaining columns.
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "SELECT {0} FROM {1}", CreateLoadFieldList(), Utility.GetTableName(this));

                using (DbDataReader dataReader = command.ExecuteReader())
                {
                    foreach (DbDataRecord dataRecord in dataReader)
                    {
                        // Each record is turned into a row through DatabaseValue and added with
                        // AddExisting, which neither checks nor re-inserts it.
                        _rows.AddExisting(new DbRow(this, dataRecord));
                    }
                }
            }
        }

        internal void Create()
        {
            using (DbCommand command = _set.Store.Connection.CreateCommand())
            {
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "CREATE TABLE {0} ({1})", Utility.GetTableName(this), CreateFieldAndTypeList());                
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a WHERE clause such as " WHERE Id = ? AND Kind = ?". It adds one parameter per
        /// column in the same order, so the caller must already have added any parameters for
        /// placeholders that come before the clause. The leading space lets the result follow the
        /// table name directly.
        /// </summary>
        internal string CreatePrimaryKeyListAndParams(DbCommand command, DbRow row)
        {
            string result = string.Empty;
            DbTable table = row.RowCollection.Table;
            IEnumerable<DbColumn> columns;

            if (table.PrimaryKey.Length == 0)
            {
                columns = table.Columns;
            }
            else
            {
                columns = table.PrimaryKey;
            }

            foreach (DbColumn column in columns)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result += " WHERE ";
                }
                else
                {
                    result += " AND ";
                }

                result += column.Name + " = ?";
                Utility.CreateParameter(command, row.Fields[column]);
            }

            return result;
        }

        /// <summary>
        /// Lists the columns to read during Load, skipping delay-load columns.
        /// </summary>
        private string CreateLoadFieldList()
        {
            List<string> fieldList = new List<string>(_columns.Count);

            foreach (DbColumn column in _columns)
            {
                if (column.DelayLoad == false)
                {
                    fieldList.Add(column.Name);
                }
            }

            return string.Join(",", fieldList.ToArray());
        }

        private string CreateFieldAndTypeList()
        {
            List<string> fieldList = new List<string>(_columns.Count);

            foreach (DbColumn column in _columns)
            {
                DbType dbType;

                // Encrypted columns are declared as binary storage even though their DbType is
                // String.
                if (column.Encrypted)
                {
                    dbType = DbType.Binary;
                }
                else
                {
                    dbType = column.DbType;
                }

                // A table with an Int32 column Id and a String column Name yields "Id INTEGER,
                // Name TEXT".
                fieldList.Add(column.Name + " " + SQLiteAdapter.GetColumnType(dbType));
            }

            return string.Join(", ", fieldList.ToArray());
        }
    }
}
