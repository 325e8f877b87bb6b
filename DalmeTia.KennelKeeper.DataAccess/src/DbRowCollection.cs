/*
 * Holds a table's rows in two structures: a list that keeps order and serves positional access,
 * and an index keyed by primary key values (or by all column values when there is no key) for
 * lookups. Rows enter through AddExisting when loaded, with no checks or SQL, or through AddNew,
 * which checks foreign keys, adds the row and then issues an INSERT. Delete removes a row from
 * both structures and issues a DELETE. Adding a row sets its RowCollection, and from then on that
 * row's field edits are validated and written through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbRowCollection : IEnumerable<DbRow>
    {
        private DbTable _table;
        private List<DbRow> _rows;
        private Index<DbRow> _index;

        internal DbRowCollection(DbTable table)
        {
            _table = table;
            _rows = new List<DbRow>();
            // The index width is the number of key columns, or the column count when the table has
            // no primary key, which matches what GetPrimaryKeyValues returns.
            _index = new Index<DbRow>(table.PrimaryKey.Length == 0 ? table.Columns.Count : table.PrimaryKey.Length);
        }

        internal DbTable Table
        {
            get
            {
                return _table;
            }
        }

        public int Count
        {
            get
            {
                return _rows.Count;
            }
        }

        public DbRow this[int index]
        {
            get
            {
                return _rows[index];
            }
        }

        private void Add(DbRow row)
        {
            object[] values = GetPrimaryKeyValues(row);

            // Every key value must be set, for example before a new row is added.
            if (Utility.AnyDBNull(values))
            {
                throw new InvalidOperationException("All values in the primary key must be non-null.");
            }

            _index.Add(GetPrimaryKeyValues(row), row);
            _rows.Add(row);
            // The back-reference is set last. Once it is set, the row's field edits are validated
            // and written to the database.
            row.RowCollection = this;
        }

        /// <summary>
        /// Used when loading. Rows that are already stored skip the foreign key checks and the
        /// INSERT.
        /// </summary>
        internal void AddExisting(DbRow row)
        {
            Add(row);
        }

        /// <summary>
        /// The row normally comes from NewRow and is filled while detached, because field edits are
        /// neither validated nor written until the row is added.
        /// </summary>
        public void AddNew(DbRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // Foreign keys are checked before the row enters the collection, so a row that fails
            // the check is never added.
            ValidateForeignKeys(row);
            Add(row);

            using (DbCommand command = _table.Set.Store.Connection.CreateCommand())
            {
                // Column names and parameters are produced in the same column order, followed by
                // one placeholder per column. A table with three columns yields "INSERT INTO
                // <table> (a,b,c) VALUES (?,?,?)".
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0} ({1}) VALUES ({2})", Utility.GetTableName(_table), CreateFieldListAndParams(command, row), CreateParamPlaceholderList(_table.Columns.Count));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The key values are read before the DELETE is built, and the same row fields then supply
        /// its WHERE parameters.
        /// </summary>
        internal void Delete(DbRow row)
        {
            _rows.Remove(row);
            _index.Remove(GetPrimaryKeyValues(row));

            using (DbCommand command = _table.Set.Store.Connection.CreateCommand())
            {
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "DELETE FROM {0}{1}", Utility.GetTableName(_table), _table.CreatePrimaryKeyListAndParams(command, row));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a detached row with one field per column. It is not part of the collection until
        /// it is passed to AddNew.
        /// </summary>
        public DbRow NewRow()
        {
            return new DbRow(_table);
        }

        public bool Contains(params object[] keys)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }

            // The number of key values must equal the number of primary key columns, and the
            // values are looked up in key column order.
            if (keys.Length != _table.PrimaryKey.Length)
            {
                throw new ArgumentOutOfRangeException("keys", "Incorrect number of key values specified.");
            }

            return _index.Contains(keys);
        }

        public DbRow Find(params object[] keys)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }

            if (keys.Length != _table.PrimaryKey.Length)
            {
                throw new ArgumentOutOfRangeException("keys", "Incorrect number of key values specified.");
            }

            return _index.Find(keys);
        }

        public bool TryFind(out DbRow row, params object[] keys)
        {
            if (keys == null)
            {
                throw new ArgumentNullException("keys");
            }

            if (keys.Length != _table.PrimaryKey.Length)
            {
                throw new ArgumentOutOfRangeException("keys", "Incorrect number of key values specified.");
            }

            return _index.TryFind(keys, out row);
        }

        private string CreateFieldListAndParams(DbCommand command, DbRow row)
        {
            List<string> fieldList = new List<string>(_table.Columns.Count);
            
            foreach (DbColumn column in _table.Columns)
            {
                fieldList.Add(column.Name);
                Utility.CreateParameter(command, row.Fields[column]);
            }

            return string.Join(",", fieldList.ToArray());
        }

        /// <summary>
        /// Starts with one placeholder and adds ",?" per further column. A DbTable always has at
        /// least one column, so a count of 3 yields "?,?,?".
        /// </summary>
        private string CreateParamPlaceholderList(int count)
        {
            StringBuilder result = new StringBuilder("?");

            for (int i = 1; i < count; i++)
            {
                result.Append(",?");
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the field values in primary key order, or for every column when the table has no
        /// key. These values are the index key for the row.
        /// </summary>
        private object[] GetPrimaryKeyValues(DbRow row)
        {
            IEnumerable<DbColumn> columns;
            DbTable table = _table;

            if (table.PrimaryKey.Length == 0)
            {
                columns = table.Columns;
            }
            else
            {
                columns = table.PrimaryKey;
            }

            List<object> valueList = new List<object>();

            foreach (DbColumn column in columns)
            {
                valueList.Add(row.Fields[column].Value);
            }

            return valueList.ToArray();
        }

        /// <summary>
        /// For each relation in which this table is the child, the new row's child key must be all
        /// DBNull or exist in the parent table.
        /// </summary>
        private void ValidateForeignKeys(DbRow newRow)
        {
            foreach (DbRelation parentRelation in Table.ParentRelations)
            {
                object[] childValues = new object[parentRelation.ChildColumns.Length];

                for (int i = 0; i < parentRelation.ChildColumns.Length; i++)
                {
                    DbColumn childColumn = parentRelation.ChildColumns[i];
                    childValues[i] = newRow.Fields[childColumn].Value;
                }

                if (Utility.AllDBNull(childValues))
                {
                    continue;
                }

                if (parentRelation.ParentTable.Rows.Contains(childValues) == false)
                {
                    throw new InvalidOperationException("Child key does not exist in parent table.");
                }
            }
        }

        public IEnumerator<DbRow> GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _rows.GetEnumerator();
        }
    }
}
