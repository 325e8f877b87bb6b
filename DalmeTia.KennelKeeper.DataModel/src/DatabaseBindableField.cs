/*
 * Adds the database column a bindable value maps to and an encryption flag. SchemaManager reads
 * ColumnName and the explicit Encrypted and ValueType members to build a column. Entity creates
 * these fields with its own change handlers, so edits reach the owning entity.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class DatabaseBindableField<T> : BindableField<T>, IDatabaseBindableField
    {
        private String _columnName;
        private Boolean _encrypted;

        Boolean IDatabaseBindableField.Encrypted
        {
            get { return _encrypted; }
        }

        internal DatabaseBindableField(T value, String columnName)
            : this(value, columnName, null, null)
        {
        }

        internal DatabaseBindableField(T value, String columnName, EventHandler<EventArgs> valueChangingHandler, EventHandler<EventArgs> valueChangedHandler)
            : this(value, columnName, false, valueChangingHandler, valueChangedHandler)
        {
        }

        /// <summary>
        /// Both shorter constructors end here, with encrypted defaulting to false and both handlers
        /// to null.
        /// </summary>
        internal DatabaseBindableField(T value, String columnName, Boolean encrypted, EventHandler<EventArgs> valueChangingHandler, EventHandler<EventArgs> valueChangedHandler)
            : base(value, valueChangingHandler, valueChangedHandler)
        {
            _columnName = columnName;
            _encrypted = encrypted;
        }

        public String ColumnName
        {
            get { return _columnName; }
        }

        Type IDatabaseBindableField.ValueType
        {
            get { return typeof(T); }
        }
    }
}
