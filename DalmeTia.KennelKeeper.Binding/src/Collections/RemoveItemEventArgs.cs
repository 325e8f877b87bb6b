/*
 * Event argument types that carry an item removed from a collection: one holds a key and value
 * pair for keyed collections, the other a single item. Both are set once in the constructor and
 * exposed read-only.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public class RemoveItemEventArgs<TKey, TValue> : EventArgs
    {
        #region Private Fields

        private KeyValuePair<TKey, TValue> _item;

        #endregion

        #region Public Constructors

        public RemoveItemEventArgs(KeyValuePair<TKey, TValue> item)
        {
            _item = item;
        }

        /// <summary>
        /// Wraps the key and value into a pair so both constructors store the same shape.
        /// </summary>
        public RemoveItemEventArgs(TKey key, TValue value)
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

    public class RemoveItemEventArgs<T> : EventArgs
    {
        #region Private Fields

        private T _item;

        #endregion

        #region Public Constructors

        public RemoveItemEventArgs(T item)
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
