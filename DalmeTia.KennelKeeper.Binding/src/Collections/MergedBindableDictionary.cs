/*
 * Presents several bindable dictionaries as one read-only dictionary. Every lookup walks the
 * source dictionaries in the order they were passed to the constructor and stops at the first
 * match. Counts, key lists, value lists and enumeration cover all sources, duplicates included.
 * Item events from any source are raised again by this object as the sender. Every write throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public class MergedBindableDictionary<TKey, TValue> : IBindableDictionary<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// Source dictionaries in search order. The list is built once in the constructor and is
        /// not changed afterwards in this class.
        /// </summary>
        private List<IBindableDictionary<TKey, TValue>> _dictionaries;

        public MergedBindableDictionary(params IBindableDictionary<TKey, TValue>[] dictionaries)
        {
            // The list is copied from the params array, so changing the caller's array later does
            // not change which dictionaries are searched.
            this._dictionaries = new List<IBindableDictionary<TKey, TValue>>(dictionaries);

            // Each source forwards its add, remove and change events through the handlers below,
            // so a subscriber to this object hears about edits made directly on any source.
            foreach (IBindableDictionary<TKey, TValue> bindableDictionary in _dictionaries)
            {
                bindableDictionary.AddingItem += dictionary_AddingItem;
                bindableDictionary.ItemAdded += dictionary_ItemAdded;
                bindableDictionary.RemovingItem += dictionary_RemovingItem;
                bindableDictionary.ItemRemoved += dictionary_ItemRemoved;
                bindableDictionary.Changed += dictionary_Changed;
            }
        }

        #region Events
        public event EventHandler<AddItemEventArgs<TKey, TValue>> AddingItem;
        public event EventHandler<AddItemEventArgs<TKey, TValue>> ItemAdded;
        public event EventHandler<RemoveItemEventArgs<TKey, TValue>> RemovingItem;
        public event EventHandler<RemoveItemEventArgs<TKey, TValue>> ItemRemoved;
        /// <summary>
        /// Backing fields for the events that the interfaces declare explicitly; the explicit
        /// add/remove accessors further down store subscribers here.
        /// </summary>
        private event EventHandler<EventArgs> _bulkChanging;
        private event EventHandler<EventArgs> _bulkChanged;
        private event EventHandler<EventArgs> _changed;

        /// <summary>
        /// The forwarders pass the source's event args object through unchanged and put this object
        /// in place of the source as the sender.
        /// </summary>
        private void dictionary_AddingItem(object sender, AddItemEventArgs<TKey, TValue> e)
        {
            if (AddingItem != null)
            {
                AddingItem(this, e);
            }
        }

        private void dictionary_ItemAdded(object sender, AddItemEventArgs<TKey, TValue> e)
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, e);
            }
        }

        private void dictionary_RemovingItem(object sender, RemoveItemEventArgs<TKey, TValue> e)
        {
            if (RemovingItem != null)
            {
                RemovingItem(this, e);
            }
        }

        private void dictionary_ItemRemoved(object sender, RemoveItemEventArgs<TKey, TValue> e)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, e);
            }
        }

        /// <summary>
        /// Raises the private _changed event, whose subscribers are added through the explicit
        /// IChangeNotification.Changed accessor.
        /// </summary>
        private void dictionary_Changed(object sender, EventArgs e)
        {
            if (_changed != null)
            {
                _changed(this, e);
            }
        }
        #endregion
        
        #region IDictionary<TKey,TValue> Members
        /// <summary>
        /// Explicit so that Add(key, value) is only reachable through the IDictionary interface;
        /// like every mutator here, it throws.
        /// </summary>
        void IDictionary<TKey, TValue>.Add(TKey key, TValue value)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// <summary>
        /// True if any source holds the key; checking stops at the first source that does.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
            {
                if (dictionary.ContainsKey(key))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A new list is built on each call. A key held by two sources appears twice, so Keys.Count
        /// matches Count.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                List<TKey> keys = new List<TKey>();
                foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
                {
                    keys.AddRange(dictionary.Keys);
                }

                return keys;
            }
        }

        public bool Remove(TKey key)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// <summary>
        /// Returns the value from the first source in list order that holds the key, even if a
        /// later source has the same key with a different value.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            // Assigned up front because the out parameter must be set even when there are no
            // sources and the loop body never runs.
            value = default(TValue);
            foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
            {
                if (dictionary.TryGetValue(key, out value))
                {
                    return true;
                }
            }

            return false;
        }

        public ICollection<TValue> Values
        {
            get 
	        {
                List<TValue> values = new List<TValue>();
                foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
                {
                    values.AddRange(dictionary.Values);
                }

                return values;
	        }
        }

        /// <summary>
        /// Reads use the same first-match rule as TryGetValue. If sources A and B both map "x",
        /// this[ "x" ] returns A's value.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
                {
                    if (dictionary.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }

                // Thrown only after every source has been searched without a match.
                throw new KeyNotFoundException();
            }
            set
            {
                throw new NotSupportedException("This method is not supported.");
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// <summary>
        /// Matches a key/value pair against each source's own Contains, so a pair that is present
        /// in a later source but shadowed for lookups still counts as contained.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
            {
                if (dictionary.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        /// <summary>
        /// Sums the counts of all sources without removing duplicate keys. For example, sources
        /// holding {a, b} and {b} give 3.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
                {
                    count += dictionary.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Reports read-only to callers of the ICollection interface, which matches the mutators
        /// that throw.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException("This method is not supported.");
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        /// <summary>
        /// A lazy iterator: sources are walked when the caller enumerates, not when this method is
        /// called. Pairs come back in source order, duplicates included.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (IBindableDictionary<TKey, TValue> dictionary in _dictionaries)
            {
                foreach (KeyValuePair<TKey, TValue> pair in dictionary)
                {
                    yield return pair;
                }
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        
        #region IChangeNotification Members

        /// <summary>
        /// Subscribers to IChangeNotification.Changed are stored in _changed, which
        /// dictionary_Changed raises.
        /// </summary>
        event EventHandler<EventArgs> IChangeNotification.Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        #endregion

        #region IBindableDictionary<TKey,TValue> Members

        /// <summary>
        /// The bulk events are stored in their own private fields through these explicit accessors.
        /// </summary>
        event EventHandler<EventArgs> IBindableDictionary<TKey, TValue>.BulkChanging
        {
            add { _bulkChanging += value; }
            remove { _bulkChanging -= value; }
        }

        event EventHandler<EventArgs> IBindableDictionary<TKey, TValue>.BulkChanged
        {
            add { _bulkChanged += value; }
            remove { _bulkChanged -= value; }
        }

        #endregion
    }
}
