/*
 * Provides a field whose value is read from the database only when first requested and is then
 * held through a weak reference. Because of that reference the garbage collector may discard the
 * cached value, and the next read queries the row again. Writes update the cache and, when the row
 * belongs to a collection, go on to the database through WriteValue.
 */
using System;
using System.Data.Common;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataAccess
{
    class DelayLoadDbField : DbField
    {
        private WeakReference _value;

        internal DelayLoadDbField(DbRow row, DbColumn column) : base(row, column)
        {
            _value = new WeakReference(null);
        }

        public override object Value
        {
            get
            {
                object value = _value.Target;
                // The target is null when the value was never loaded, has been collected or was
                // stored as null, and each of these cases triggers a fresh query.
                if (value == null)
                {
                    value = ReadValue();
                    _value.Target = value;
                    return value;
                }
                else
                {
                    return value;
                }
            }
            set
            {
                _value.Target = value;
                if (Row.RowCollection != null)
                    WriteValue();
            }
        }

        internal override object DatabaseValue
        {
            get
            {
                return SQLiteAdapter.ConvertToDbValue(Column.DbType, Value);
            }
            set
            {
                // Values set here are cached only weakly and are not written back.
                _value.Target = SQLiteAdapter.ConvertFromDbValue(Column.DbType, value);
            }
        }

        private object ReadValue()
        {
            using (DbCommand command = Row.RowCollection.Table.Set.Store.Connection.CreateCommand())
            {
                // The query selects only this column, filtered by the row's primary key.
                command.CommandText = string.Format(CultureInfo.InvariantCulture, "SELECT {0} FROM {1} {2}", Column.Name, Utility.GetTableName(Row.RowCollection.Table), Row.RowCollection.Table.CreatePrimaryKeyListAndParams(command, Row));
                return command.ExecuteScalar();
            }
        }
    }
}
