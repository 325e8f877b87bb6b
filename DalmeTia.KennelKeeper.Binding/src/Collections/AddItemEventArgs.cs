using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    /// <summary>
    /// Event data for addition to a keyed collection, carrying both the key and the value added.
    /// </summary>
    public class AddItemEventArgs<TKey, TValue> : EventArgs
    {
        #region Private Fields

        private KeyValuePair<TKey, TValue> _item;

        #endregion

        #region Public Constructors

        public AddItemEventArgs(KeyValuePair<TKey, TValue> item)
        {
            _item = item;
        }

        public AddItemEventArgs(TKey key, TValue value)
            : this(new KeyValuePair<TKey, TValue>(key, value))
        {
        }

        #endregion

        #region Public Properties

        public KeyValuePair<TKey, TValue> Item
        {
            get
            {
                return _item;
            }
        }

        #endregion
    }

    /// <summary>
    /// Event data for addition to a collection of single values.
    /// </summary>
    public class AddItemEventArgs<T> : EventArgs
    {
        #region Private Fields

        private T _item;

        #endregion

        #region Public Constructors

        public AddItemEventArgs(T item)
        {
            _item = item;
        }

        #endregion

        #region Public Properties

        public T Item
        {
            get
            {
                return _item;
            }
        }

        #endregion
    }
}
