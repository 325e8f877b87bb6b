/*
 * Describes one column of a table: its name, its data type and one option. The option marks the
 * column as primary key, delay-loaded or encrypted. The owning table sets the internal
 * back-reference when it takes the column.
 */
using System;
using System.Data;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DbColumn
    {
        private string _name;
        private DbType _dbType;
        private bool _primaryKey;
        private bool _delayLoad;
        private bool _encrypted;
        private DbTable _table;

        public DbColumn(string name, DbType dbType)
            : this(name, dbType, DbColumnOption.Regular)
        {
        }

        public DbColumn(string name, DbType dbType, DbColumnOption option)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            _name = name;
            _dbType = dbType;

            // Each option is tested by equality rather than as combined bits, so one option value
            // selects one behaviour for the column.
            if (option == DbColumnOption.PrimaryKey)
            {
                _primaryKey = true;
            }

            if (option == DbColumnOption.DelayLoad)
            {
                _delayLoad = true;
            }

            // Encryption is only accepted on string columns. When the table is created, an
            // encrypted column is declared with the binary storage type instead of its own type.
            if (option == DbColumnOption.Encrypted)
            {
                if (dbType != DbType.String)
                {
                    throw new ArgumentException("Only string fields can be encrypted.", "dbType");
                }

                _encrypted = true;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public DbType DbType
        {
            get
            {
                return _dbType;
            }
        }

        public bool PrimaryKey
        {
            get
            {
                return _primaryKey;
            }
        }

        public bool DelayLoad
        {
            get
            {
                return _delayLoad;
            }
        }

        public bool Encrypted
        {
            get
            {
                return _encrypted;
            }
        }

        /// <summary>
        /// Assigned by the DbTable constructor. Field validation reaches the table's relations
        /// through this property.
        /// </summary>
        internal DbTable Table
        {
            get
            {
                return _table;
            }
            set
            {
                _table = value;
            }
        }
    }
}
