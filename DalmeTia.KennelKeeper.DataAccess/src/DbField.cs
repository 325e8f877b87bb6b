/*
 * Provides per-column cells of a row. A cell converts values assigned from code to the column's
 * .NET type, and it checks foreign keys and the immutability of primary keys. It writes each
 * accepted change back to the database with a single-column UPDATE. Validation and write-through
 * only happen once the owning row belongs to a row collection. A separate DatabaseValue path moves
 * raw storage values in and out without validation, and it is used when rows are read or sent as
 * parameters.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public abstract class DbField
    {
        #region Fields

        private DbRow _row;
        private DbColumn _column;

        #endregion

        internal DbField(DbRow row, DbColumn column)
        {
            _row = row;
            _column = column;
        }

        #region Properties

        internal DbRow Row
        {
            get
            {
                return _row;
            }
        }

        internal DbColumn Column
        {
            get
            {
                return _column;
            }
        }

        public abstract object Value
        {
            get;
            set;
        }

        #endregion

        internal abstract object DatabaseValue
        {
            get;
            set;
        }

        #region Implementation

        /// <summary>
        /// Returns the value to store. Null becomes DBNull. Editing a primary key column is refused
        /// so that the row's index entry and its WHERE key keep matching the stored row. Each
        /// foreign key that involves this column is checked. A non-null value is then converted to
        /// the column type; for example, the string "42" becomes the int 42 for an Int32 column.
        /// </summary>
        protected object ValidateValue(object value)
        {
            if (value == null)
            {
                value = DBNull.Value;
            }

            if (_row.RowCollection == null)
            {
                // If the row isn't in a collection, it's incomplete and we shouldn't
                // validate it.

                return value;
            }

            if (_column.PrimaryKey)
            {
                throw new InvalidOperationException("Primary key values cannot be edited.");
            }

            // A column can take part in several relations. The inner loop stops at the first
            // match, so each relation is checked once.
            foreach (DbRelation parentRelation in Column.Table.ParentRelations)
            {
                foreach (DbColumn childColumn in parentRelation.ChildColumns)
                {
                    if (childColumn == Column)
                    {
                        ValidateForeignKey(parentRelation, value);
                        break;
                    }
                }
            }

            // DBNull skips type conversion because it cannot be converted to the column types.
            if (value == DBNull.Value)
            {
                return value;
            }

            switch (_column.DbType)
            {
                case DbType.Binary:
                    return Convert.ChangeType(value, typeof(byte[]));
                case DbType.Boolean:
                    return Convert.ChangeType(value, typeof(bool));
                case DbType.DateTime:
                    return Convert.ChangeType(value, typeof(DateTime));
                case DbType.Guid:
                    return Convert.ChangeType(value, typeof(Guid));
                case DbType.Int32:
                    return Convert.ChangeType(value, typeof(int));
                case DbType.String:
                    return Convert.ChangeType(value, typeof(string));
                default:
                    throw new InvalidOperationException("Unsupported type.");
            }
        }

        /// <summary>
        /// Uses the row's current key fields in the WHERE clause, which yields, for example,
        /// "UPDATE &lt;table&gt; SET Name = ? WHERE Id = ?".
        /// </summary>
        protected void WriteValue()
        {
            using (DbCommand command = Row.RowCollection.Table.Set.Store.Connection.CreateCommand())
            {
                // Parameters are bound in the order of the ? placeholders, so this field's
                // parameter must be added before the key parameters.
                Utility.CreateParameter(command, this);
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET {1} = ?{2}", Utility.GetTableName(Row.RowCollection.Table), Column.Name, Row.RowCollection.Table.CreatePrimaryKeyListAndParams(command, Row));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the candidate child key as it would be after the change, with the new value in
        /// this column's position and the row's current values elsewhere. It then requires that key
        /// to exist in the parent table.
        /// </summary>
        private void ValidateForeignKey(DbRelation parentRelation, object newValue)
        {
            object[] childValues = new object[parentRelation.ChildColumns.Length];

            for (int i = 0; i < parentRelation.ChildColumns.Length; i++)
            {
                DbColumn childColumn = parentRelation.ChildColumns[i];

                if (childColumn == Column)
                {
                    childValues[i] = newValue;
                }
                else
                {
                    childValues[i] = Row.Fields[childColumn].Value;
                }
            }

            // A key made up only of DBNull values refers to no parent, so it is allowed.
            if (Utility.AllDBNull(childValues))
            {
                return;
            }

            // Rows.Contains requires as many values as the parent table has primary key columns,
            // which makes this check depend on the child columns lining up with the parent's key.
            if (parentRelation.ParentTable.Rows.Contains(childValues) == false)
            {
                throw new InvalidOperationException("Child key does not exist in parent table.");
            }
        }

        #endregion
    }

    /// <summary>
    /// Keeps the value in memory, starting as DBNull.
    /// </summary>
    internal class RegularDbField : DbField
    {
        private object _value = DBNull.Value;

        internal RegularDbField(DbRow row, DbColumn column)
            : base(row, column)
        {
        }

        public override object Value
        {
            get
            {
                return _value;
            }
            // The in-memory value is updated before WriteValue runs, and a detached row gets no
            // database write.
            set
            {
                value = ValidateValue(value);
                _value = value;

                if (Row.RowCollection != null)
                {
                    WriteValue();
                }
            }
        }

        /// <summary>
        /// Converts between the stored representation and the in-memory one without validation or
        /// write-back. Rows being loaded use this path to take values from the reader.
        /// </summary>
        internal override object DatabaseValue
        {
            get
            {
                return SQLiteAdapter.ConvertToDbValue(base.Column.DbType, _value);
            }
            set
            {
                _value = SQLiteAdapter.ConvertFromDbValue(base.Column.DbType, value);
            }
        }
    }
}
