/*
 * Loads the SQLite provider assembly from an x64 or x86 folder next to the executing assembly,
 * chosen by the process's pointer size, and creates a connection through reflection. Initialize
 * opens that connection and reads the table schema to test the file. Two known error messages
 * become DataFileError values, and any other failure is rethrown. Only on success is the shared
 * EntityController built, so Load and the EntityController property need a prior Initialize that
 * returned None.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using DalmeTia.KennelKeeper.DataAccess;
namespace DalmeTia.KennelKeeper.DataModel
{
    public static class DataController
    {
        /// <summary>
        /// Null until Initialize succeeds. It is replaced on each later successful call.
        /// </summary>
        private static EntityController _entityController;

        /// <summary>
        /// The file path is wrapped in double quotes inside the connection string, so "kennel.db"
        /// becomes Data Source="kennel.db". The connection type is created by name from the loaded
        /// assembly, passing that string as the only constructor argument.
        /// </summary>
        private static DbConnection CreateDbConnection(string file)
        {
            Assembly assembly;
            if (Is64BitMode())
            {
                assembly = Assembly.LoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\x64\\System.Data.SQLite.dll");
            }
            else
            {
                assembly = Assembly.LoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\x86\\System.Data.SQLite.dll");
            }
            return (DbConnection)assembly.CreateInstance("System.Data.SQLite.SQLiteConnection", false, BindingFlags.CreateInstance, null, new object[] { "Data Source=\"" + file + "\"" }, CultureInfo.CurrentCulture, null);
        }

        /// <summary>
        /// Pointer size is 8 bytes in a 64-bit process and 4 in a 32-bit one. This follows the
        /// running process, not the operating system.
        /// </summary>
        private static bool Is64BitMode()
        {
            return IntPtr.Size == 8;
        }

        public static DataFileError Initialize(string dataFile)
        {
            DbConnection connection = CreateDbConnection(dataFile);
            try
            {
                connection.Open();
                // Open alone does not read the file, so the schema is read here to find a corrupt one.
                connection.GetSchema("Tables");
            }
            catch (Exception e)
            {
                // Failures are told apart by case-sensitive substring matches on the provider's
                // message text.
                if (e.Message.Contains("is not a database"))
                {
                    return DataFileError.Corrupted;
                }
                else if (e.Message.Contains("unable to open database file"))
                {
                    return DataFileError.AccessDenied;
                }
                else
                {
                    // Rethrowing with a bare throw keeps the original stack trace.
                    throw;
                }
            }
            _entityController = new EntityController(connection);
            return DataFileError.None;
        }

        /// <summary>
        /// Needs a successful Initialize first, because _entityController is null until then.
        /// </summary>
        public static void Load(bool createTables)
        {
            _entityController.Load(createTables);
        }

        public static EntityController EntityController
        {
            get
            {
                return _entityController;
            }
        }
    }
}
