/*
 * Holds a byte-array field whose database value is read only on first access. InitializeField
 * stores the row's DbField and marks the field unloaded. The first get copies the DbField value
 * into the base, and any set marks the field loaded so that DbField is no longer read. Commit code
 * checks Loaded to skip fields that were never touched.
 */
using DalmeTia.KennelKeeper.DataAccess;
namespace DalmeTia.KennelKeeper.DataModel
{
    public class DelayLoadDatabaseBindableField : DatabaseBindableField<byte[]>
    {
        private DbField _dbField;
        /// <summary>
        /// Starts true, so a field on a newly created entity works without any DbField.
        /// </summary>
        private bool _loaded = true;

        internal DelayLoadDatabaseBindableField(string columnName) :
            base(null, columnName)
        {
        }

        protected override byte[] UnderlyingValue
        {
            get
            {
                if (!_loaded)
                {
                    // The flag is set before the read, so later gets return the cached array.
                    _loaded = true;
                    base.UnderlyingValue = (byte[])_dbField.Value;
                }
                return base.UnderlyingValue;
            }
            set
            {
                _loaded = true;
                base.UnderlyingValue = value;
            }
        }

        internal void InitializeField(DbField dbField)
        {
            _loaded = false;
            _dbField = dbField;
        }

        internal void InitializeData(DelayLoadDatabaseBindableField other)
        {
            _dbField = other._dbField;
            // When the other field is still unloaded, this one shares its DbField and loads from
            // it on first access.
            _loaded = other._loaded;
            if (_loaded)
            {
                base.UnderlyingValue = other.Value;
            }
        }

        internal bool Loaded
        {
            get
            {
                return _loaded;
            }
        }
    }
}
