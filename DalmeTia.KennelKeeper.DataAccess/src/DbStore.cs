/*
 * Holds the database connection and the named sets that use it. The constructor opens a closed
 * connection and attaches each set, so every table can then issue SQL through the Store.Connection
 * chain. Load passes through each set and table, reading stored rows into memory.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbStore
    {
        private DbConnection _connection;
        private DataCollection<DbSet> _sets;

        public DbStore(DbConnection connection, params DbSet[] sets)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (sets == null)
            {
                throw new ArgumentNullException("sets");
            }

            if (sets.Length == 0)
            {
                throw new ArgumentOutOfRangeException("sets", "At least one set is required.");
            }

            // Only a closed connection is opened; a connection in any other state is used as it
            // is.
            if (connection.State == System.Data.ConnectionState.Closed)
            {
                connection.Open();
            }

            _connection = connection;

            Dictionary<string, DbSet> setDictionary = new Dictionary<string, DbSet>();

            foreach (DbSet set in sets)
            {
                if (set == null)
                {
                    throw new ArgumentNullException("sets", "All sets must not be null.");
                }

                // Duplicate set names throw from the dictionary. Attaching the store gives each
                // table in the set access to the connection.
                setDictionary.Add(set.Name, set);
                set.Store = this;
            }

            _sets = new DataCollection<DbSet>(setDictionary);
        }

        public DbConnection Connection
        {
            get
            {
                return _connection;
            }
        }

        public DataCollection<DbSet> Sets
        {
            get
            {
                return _sets;
            }
        }
        
        public void Load()
        {
            foreach (DbSet set in _sets)
            {
                set.Load();
            }
        }
    }
}
