/*
 * Shared helpers for adding command parameters, checking key values for nulls and forming table
 * names.
 */
using System;
using System.Data.Common;

namespace DalmeTia.KennelKeeper.DataAccess
{
    static class Utility
    {
        public static void CreateParameter(DbCommand command, DbField value)
        {
            // No name is set on the parameter, so it is matched by its position in
            // command.Parameters.
            DbParameter parameter = command.CreateParameter();
            parameter.Value = value.DatabaseValue;
            command.Parameters.Add(parameter);
        }

        public static bool AllDBNull(object[] values)
        {
            foreach (object value in values)
            {
                // null and DBNull count alike, and an empty array yields true here and false in
                // AnyDBNull.
                if (value != null && value != DBNull.Value) return false;
            }
            return true;
        }

        public static bool AnyDBNull(object[] values)
        {
            foreach (object value in values)
            {
                if (value == null || value == DBNull.Value) return true;
            }
            return false;
        }

        public static string GetTableName(DbTable table)
        {
            // For set "Kennel" and table "Dogs" this gives "Kennel_Dogs".
            return table.Set.Name + "_" + table.Name;
        }
    }
}
