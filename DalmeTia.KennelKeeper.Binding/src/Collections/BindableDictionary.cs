/*
 * Wraps a Dictionary with events so bound views can follow its changes. Each single add or remove
 * raises a before-event, changes the inner dictionary, then raises an after-event and the private
 * change notification. The bulk Add and Remove overloads wrap their per-item calls in BulkChanging
 * and BulkChanged. When a value comparison is given, enumeration and Values return snapshots
 * sorted by value instead of the dictionary's own order. Writes go only through Add, Remove and
 * Clear, because the indexer setter throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public class BindableDictionary<TKey, TValue> : IBindableDictionary<TKey, TValue>
    {
        public event EventHandler<AddItemEventArgs<TKey, TValue>> AddingItem;
        public event EventHandler<AddItemEventArgs<TKey, TValue>> ItemAdded;
        public event EventHandler<RemoveItemEventArgs<TKey, TValue>> RemovingItem;
        public event EventHandler<RemoveItemEventArgs<TKey, TValue>> ItemRemoved;
        public event EventHandler<EventArgs> BulkChanging;
        public event EventHandler<EventArgs> BulkChanged;
        /// <summary>
        /// Raised after every single-item add or remove. Subscribers reach it only through the
        /// explicit IChangeNotification.Changed event, not through a public member.
        /// </summary>
        private event EventHandler<EventArgs> _changed;

        private Dictionary<TKey, TValue> _dictionary;
        /// <summary>
        /// Optional ordering on values. When null, Values and enumeration keep the inner
        /// dictionary's own order.
        /// </summary>
        private Comparison<TValue> _comparison;

        public BindableDictionary() : this((Comparison<TValue>)null) { }

        /// <summary>
        /// Starts the inner dictionary with capacity 3.
        /// </summary>
        public BindableDictionary(Comparison<TValue> comparison)
            : this(3, comparison) { }

        public BindableDictionary(int capacity) : this((Comparison<TValue>)null) { }

        public BindableDictionary(int capacity, Comparison<TValue> comparison)
        {
            _dictionary = new Dictionary<TKey, TValue>(capacity);
            _comparison = comparison;
        }

        protected virtual void OnAddingItem(AddItemEventArgs<TKey, TValue> e)
        {
            if (this.AddingItem != null)
            {
                this.AddingItem(this, e);
            }
        }

        protected virtual void OnItemAdded(AddItemEventArgs<TKey, TValue> e)
        {
            if (this.ItemAdded != null)
            {
                this.ItemAdded(this, e);
            }
            
            // Changed follows ItemAdded, so an override that skips this base call also stops
            // change notification.
            this.OnChanged(EventArgs.Empty);
        }

        protected virtual void OnRemovingItem(RemoveItemEventArgs<TKey, TValue> e)
        {
            if (this.RemovingItem != null)
            {
                this.RemovingItem(this, e);
            }
        }

        protected virtual void OnItemRemoved(RemoveItemEventArgs<TKey, TValue> e)
        {
            if (this.ItemRemoved != null)
            {
                this.ItemRemoved(this, e);
            }

            this.OnChanged(EventArgs.Empty);
        }

        protected virtual void OnBulkChanging(EventArgs e)
        {
            if (this.BulkChanging != null)
            {
                this.BulkChanging(this, e);
            }
        }

        protected virtual void OnBulkChanged(EventArgs e)
        {
            if (this.BulkChanged != null)
            {
                this.BulkChanged(this, e);
            }
        }

        protected void OnChanged(EventArgs e)
        {
            if (this._changed != null)
            {
                this._changed(this, e);
            }
        }

        #region IDictionary<TKey,TValue> Members

        public void Add(TKey key, TValue value)
        {
            AddItemEventArgs<TKey, TValue> e = new AddItemEventArgs<TKey, TValue>(new KeyValuePair<TKey, TValue>(key, value));
            // AddingItem fires before the insert. On a duplicate key Dictionary.Add then throws,
            // so handlers can see an AddingItem with no matching ItemAdded.
            this.OnAddingItem(e);
            _dictionary.Add(key, value);
            this.OnItemAdded(e);
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return _dictionary.Keys; }
        }

        public bool Remove(TKey key)
        {
            TValue value;
            // For a missing key, value stays default(TValue), and that default is what the event
            // args carry.
            bool removed = _dictionary.TryGetValue(key, out value);
            RemoveItemEventArgs<TKey, TValue> e = new RemoveItemEventArgs<TKey, TValue>(new KeyValuePair<TKey, TValue>(key, value));
            // RemovingItem is raised whether or not the key exists; only ItemRemoved depends on
            // removed.
            this.OnRemovingItem(e);
            _dictionary.Remove(key);
            
            if (removed)
            {
                this.OnItemRemoved(e);
            }

            return removed;
        }

        public void Remove(IEnumerable<TKey> keys)
        {
            // Between these two bulk events, each key still raises its own per-item events and
            // Changed.
            this.OnBulkChanging(EventArgs.Empty);

            foreach (TKey key in keys)
            {
                this.Remove(key);
            }

            this.OnBulkChanged(EventArgs.Empty);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dictionary.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values
        {
            get
            {
                if (_comparison == null)
                {
                    return _dictionary.Values;
                }
                
                // Copies and sorts the values: with an ascending comparison, values 5, 2, 9 come
                // back as 2, 5, 9. The list is a snapshot, so edits to it don't reach the
                // dictionary.
                List<TValue> sortedList = new List<TValue>(_dictionary.Values);
                sortedList.Sort(_comparison);
                return sortedList;
            }
        }

        public TValue this[TKey key]
        {
            get { return _dictionary[key]; }
            // Writing by index is refused; callers must use Add, which raises the events.
            set { throw new NotSupportedException("This method is not supported."); }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            AddItemEventArgs<TKey, TValue> e = new AddItemEventArgs<TKey, TValue>(item);
            this.OnAddingItem(e);
            _dictionary.Add(item.Key, item.Value);
            this.OnItemAdded(e);
        }

        public void Add(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            this.OnBulkChanging(EventArgs.Empty);

            foreach (KeyValuePair<TKey, TValue> item in items)
            {
                this.Add(item);
            }

            this.OnBulkChanged(EventArgs.Empty);
        }

        public void Clear()
        {
            // Keys are copied first because Remove changes the dictionary, which would break an
            // enumeration over the live Keys collection. Each removal raises its own events, and
            // no bulk events are raised here.
            List<TKey> keys = new List<TKey>(this.Keys);

            foreach (TKey key in keys)
            {
                this.Remove(key);
            }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).Contains(item);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _dictionary.Count; }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).IsReadOnly; }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            RemoveItemEventArgs<TKey, TValue> e = new RemoveItemEventArgs<TKey, TValue>(item);
            this.OnRemovingItem(e);
            // Removes the pair only when the key is present and its stored value equals item.Value
            // under the default equality comparer.
            bool removed = ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).Remove(item);

            if (removed)
            {
                this.OnItemRemoved(e);
            }

            return removed;
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            if (_comparison == null)
            {
                return _dictionary.GetEnumerator();
            }

            List<KeyValuePair<TKey, TValue>> sortedList = new List<KeyValuePair<TKey, TValue>>(_dictionary);
            // Orders pairs by value alone. List.Sort is unstable, so pairs with equal values have
            // no fixed order.
            sortedList.Sort(
                delegate(KeyValuePair<TKey, TValue> x, KeyValuePair<TKey, TValue> y)
                {
                    return _comparison(x.Value, y.Value);
                }
            );
            return sortedList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IChangeNotification Members

        event EventHandler<EventArgs> IChangeNotification.Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        #endregion
    }
}
