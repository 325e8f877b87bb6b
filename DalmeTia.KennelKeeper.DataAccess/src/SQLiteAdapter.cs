/*
 * Maps the supported DbType values to SQLite column types and converts values between their
 * in-memory form and their stored form. DateTime and Guid values are stored as text and parsed
 * back on load. Int32 values come back as 64-bit integers and are narrowed. DBNull passes through
 * unchanged, and any other DbType throws.
 */
using System;
using System.Data;
using System.Globalization;

namespace DalmeTia.KennelKeeper.DataAccess
{
    internal static class SQLiteAdapter
    {
        public static object ConvertToDbValue(DbType dbType, object value)
        {
            if (value == DBNull.Value)
            {
                return DBNull.Value;
            }

            switch (dbType)
            {
                case DbType.Binary:
                case DbType.Boolean:
                    return value;
                case DbType.DateTime:
                    // The "u" pattern gives a sortable universal time text of the form yyyy-MM-dd
                    // HH:mm:ssZ, which the TEXT column type holds.
                    return ((DateTime)value).ToString("u", CultureInfo.InvariantCulture);
                case DbType.Guid:
                    return value.ToString();
                case DbType.Int32:
                    return value;
                case DbType.String:
                    return value;
                default:
                    throw new InvalidOperationException("Unsupported type.");
            }
        }

        public static object ConvertFromDbValue(DbType dbType, object value)
        {
            if (value == DBNull.Value)
            {
                return DBNull.Value;
            }

            switch (dbType)
            {
                case DbType.Binary:
                    return value;
                case DbType.Boolean:
                    return (bool)value;
                case DbType.DateTime:
                    // The stored text is parsed back with AdjustToUniversal, so the result is
                    // expressed in universal time.
                    return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                case DbType.Guid:
                    return new Guid(value.ToString());
                case DbType.Int32:
                    // The value is unboxed as Int64 before narrowing, because a boxed long cannot
                    // be unboxed directly to int.
                    return (Int32)((Int64)value);
                case DbType.String:
                    return value;
                default:
                    throw new InvalidOperationException("Unsupported type.");
            }
        }
    
        /// <summary>
        /// DateTime, Guid and String share TEXT because ConvertToDbValue stores all three as
        /// strings.
        /// </summary>
        public static string GetColumnType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.Binary:
                    return "BLOB";
                case DbType.Boolean:
                    return "BOOLEAN";
                case DbType.DateTime:
                case DbType.Guid:
                case DbType.String:
                    return "TEXT";
                case DbType.Int32:
                    return "INTEGER";
                default:
                    throw new InvalidOperationException("Unsupported type.");
            }
        }
    }
}
