/*
 * Keeps a list of BindableListViewItem objects in step with a bindable dictionary, making one item
 * per key-value pair through a caller-supplied delegate. The constructor builds items for the
 * current pairs, then subscribes to the dictionary's change events. _mapping remembers which item
 * belongs to which key, so a removal can find it. Bulk-change events are passed on, letting a
 * listener such as BindableListView rebuild once per batch, and Dispose stops the list from
 * following the dictionary.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public sealed class DictionaryBindableListViewItemList<TKey, TValue> : BindableList<BindableListViewItem>, IDisposable
    {
        public delegate BindableListViewItem GetBindableListViewItemForKeyValuePair(KeyValuePair<TKey, TValue> keyValuePair);

        private readonly IBindableDictionary<TKey, TValue> _dictionary;
        private readonly GetBindableListViewItemForKeyValuePair _getBindableListViewItemForKeyValuePair;
        /// <summary>
        /// Maps each key to the item made for it, so a removed key finds the same item object that
        /// was added to the list.
        /// </summary>
        private readonly BindableDictionary<TKey, BindableListViewItem> _mapping;
        private bool _disposed;

        public DictionaryBindableListViewItemList(IBindableDictionary<TKey, TValue> dictionary, GetBindableListViewItemForKeyValuePair getBindableListViewItemForKeyValuePair)
        {
            _dictionary = dictionary;
            _getBindableListViewItemForKeyValuePair = getBindableListViewItemForKeyValuePair;
            _mapping = new BindableDictionary<TKey, BindableListViewItem>();
            BindableListViewItem bindableListViewItem;
            // Existing pairs are copied before the handlers attach.
            foreach (var keyValuePair in _dictionary)
            {
                bindableListViewItem = _getBindableListViewItemForKeyValuePair(keyValuePair);
                Add(bindableListViewItem);
                _mapping.Add(keyValuePair.Key, bindableListViewItem);
            }
            _dictionary.ItemAdded += _dictionary_ItemAdded;
            _dictionary.ItemRemoved += _dictionary_ItemRemoved;
            _dictionary.BulkChanging += _dictionary_BulkChanging;
            _dictionary.BulkChanged += _dictionary_BulkChanged;
        }

        private void _dictionary_ItemAdded(object sender, AddItemEventArgs<TKey, TValue> e)
        {
            var bindableListViewItem = _getBindableListViewItemForKeyValuePair(e.Item);
            Add(bindableListViewItem);
            _mapping.Add(e.Item.Key, bindableListViewItem);
        }

        private void _dictionary_ItemRemoved(object sender, RemoveItemEventArgs<TKey, TValue> e)
        {
            // The item is looked up in _mapping before its key is removed; swapping these two
            // lines would lose the item.
            Remove(_mapping[e.Item.Key]);
            _mapping.Remove(e.Item.Key);
        }

        private void _dictionary_BulkChanging(object sender, EventArgs e)
        {
            OnBulkChanging(EventArgs.Empty);
        }

        private void _dictionary_BulkChanged(object sender, EventArgs e)
        {
            OnBulkChanged(EventArgs.Empty);
        }

        public void Dispose()
        {
            // A second call does nothing, because _disposed is set once the handlers are detached.
            if (!_disposed)
            {
                _dictionary.ItemAdded -= _dictionary_ItemAdded;
                _dictionary.ItemRemoved -= _dictionary_ItemRemoved;
                _dictionary.BulkChanging -= _dictionary_BulkChanging;
                _dictionary.BulkChanged -= _dictionary_BulkChanged;
                _disposed = true;
            }
        }
    }
}
