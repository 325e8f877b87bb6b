/*
 * Represents one row of a table as a set of fields, one per column. A new row starts detached.
 * Once a row collection adopts it, field edits are validated and written to the database. The row
 * also finds referencing child rows, refuses deletion while any exist, and defines equality and
 * hashing over the primary key values, or over all columns when the table has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbRow
    {
        private DbRowCollection _rowCollection;
        private DbFieldCollection _fields;

        internal DbRow(DbTable table)
        {
            // One field is created per column. The field class is chosen by the column's option,
            // and a delay-load setting is checked before encryption.
            Dictionary<string, DbField> fieldDictionary = new Dictionary<string, DbField>(table.Columns.Count);

            foreach (DbColumn column in table.Columns)
            {
                if (column.DelayLoad)
                {
                    fieldDictionary.Add(column.Name, new DelayLoadDbField(this, column));
                }
                else if (column.Encrypted)
                {
                    fieldDictionary.Add(column.Name, new EncryptedDbField(this, column));
                }
                else
                {
                    fieldDictionary.Add(column.Name, new RegularDbField(this, column));
                }
            }

            _fields = new DbFieldCollection(fieldDictionary);
        }

        /// <summary>
        /// Only the columns present in the record are assigned, so fields for columns the load
        /// query left out keep their initial state.
        /// </summary>
        internal DbRow(DbTable dataTable, DbDataRecord dataRecord)
            : this (dataTable)
        {
            for (int i = 0; i < dataRecord.FieldCount; i++)
            {
                _fields[dataRecord.GetName(i)].DatabaseValue = dataRecord[i];
            }
        }

        internal DbRowCollection RowCollection
        {
            get
            {
                return _rowCollection;
            }
            set
            {
                _rowCollection = value;
            }
        }

        public DbFieldCollection Fields
        {
            get
            {
                return _fields;
            }
        }

        /// <summary>
        /// Relation names resolve through the table's ChildRelations, so the row must belong to a
        /// collection.
        /// </summary>
        public DbRow[] GetChildRows(string relation)
        {
            return GetChildRows(_rowCollection.Table.ChildRelations[relation]);
        }

        public DbRow[] GetChildRows(DbRelation relation)
        {
            if (relation == null)
            {
                throw new ArgumentNullException("relation");
            }

            DbTable table = RowCollection.Table;

            if (relation.ParentTable != table)
            {
                throw new ArgumentException("Relation does not belong to this table.");
            }

            // Each parent key column is matched by position to the child column at the same index.
            // For example, a parent key (Id) matched against the child column (OwnerId) selects
            // child rows whose OwnerId equals this row's Id. Every row of the child table is
            // scanned.
            DbColumn[] parentColumns = table.PrimaryKey;
            DbTable childTable = relation.ChildColumns[0].Table;
            DbColumn[] childColumns = relation.ChildColumns;

            List<DbRow> rows = new List<DbRow>();

            foreach (DbRow row in childTable.Rows)
            {
                bool isMatch = true;

                for (int i = 0; i < parentColumns.Length; i++)
                {
                    if (this.Fields[parentColumns[i]].Value.Equals(row.Fields[childColumns[i]].Value) == false)
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    rows.Add(row);
                }
            }

            return rows.ToArray();
        }

        /// <summary>
        /// Refuses deletion while any child relation still has matching rows. Otherwise it removes
        /// the row from memory and from the database through the collection.
        /// </summary>
        public void Delete()
        {
            foreach (DbRelation relation in RowCollection.Table.ChildRelations)
            {
                if (GetChildRows(relation).Length > 0)
                {
                    throw new InvalidOperationException("Row is referenced by a child table.");
                }
            }

            RowCollection.Delete(this);
        }

        /// <summary>
        /// Rows compare equal when they belong to the same table and their key values match. Both
        /// rows must be in a collection because the table is reached through RowCollection.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DbRow row = obj as DbRow;

            if (row == null)
            {
                return false;
            }

            if (this.RowCollection.Table != row.RowCollection.Table)
            {
                return false;
            }

            IEnumerable<DbColumn> columns;
            DbTable table = this.RowCollection.Table;

            // A table without a primary key compares rows on every column.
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
                if (this.Fields[column].Value.Equals(row.Fields[column].Value) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Hashes the concatenated text of the key values. For example, a key of (3, "Rex") hashes
        /// the string "3Rex", which stays consistent with Equals comparing the same columns.
        /// </summary>
        public override int GetHashCode()
        {
            IEnumerable<DbColumn> columns;
            DbTable table = this.RowCollection.Table;

            if (table.PrimaryKey.Length == 0)
            {
                columns = table.Columns;
            }
            else
            {
                columns = table.PrimaryKey;
            }

            string result = string.Empty;
            foreach (DbColumn column in columns)
            {
                result += this.Fields[column].Value.ToString();
            }

            return result.GetHashCode();
        }
    }
}
