/*
 * Keeps a live subset of another bindable dictionary, holding only the entries whose values pass a
 * FilterSettings test. The constructor copies the matching entries. It then subscribes to the
 * source's ItemAdded and ItemRemoved events and to the filter's Changed event, so the subset
 * follows both. Three optional delegates, supplied all together or not at all, let a caller attach
 * and detach per-value handlers as values arrive and leave. ItemChanged, which has an
 * event-handler signature, maps a sender back to its pair and re-tests that one entry. Dispose
 * detaches every subscription and runs the detach delegate over the source's values.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public sealed class FilteredBindableDictionary<TKey, TValue> : BindableDictionary<TKey, TValue>, IDisposable
    {
        /// <summary>
        /// The source is only read and listened to here; entries are never removed from it by this
        /// class.
        /// </summary>
        private IBindableDictionary<TKey, TValue> _unfilteredDictionary;
        private FilterSettings<TValue> _filterSettings;
        private AddItemChangedEventHandlers _addItemChangedEventHandlers;
        private RemoveItemChangedEventHandlers _removeItemChangedEventHandlers;
        private GetKeyValuePairForSender _getKeyValuePairForSender;

        public FilteredBindableDictionary(IBindableDictionary<TKey, TValue> dictionary, FilterSettings<TValue> filterSettings) :
            this(dictionary, filterSettings, null, null, null) {}

        public FilteredBindableDictionary(IBindableDictionary<TKey, TValue> dictionary, FilterSettings<TValue> filterSettings,
            AddItemChangedEventHandlers addItemChangedEventHandlers, RemoveItemChangedEventHandlers removeItemChangedEventHandlers,
            GetKeyValuePairForSender getKeyValuePairForSender)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            if (filterSettings == null)
                throw new ArgumentNullException("filterSettings");

            // The three delegates form one unit: passing only addItemChangedEventHandlers throws
            // for removeItemChangedEventHandlers, and passing none leaves all three null.
            if (addItemChangedEventHandlers != null || removeItemChangedEventHandlers != null || getKeyValuePairForSender != null)
            {
                if (addItemChangedEventHandlers == null)
                    throw new ArgumentNullException("addItemChangedEventHandlers", "addItemChangedEventHandlers, " +
                        "removeItemChangedEventHandlers and getKeyValuePairForSender must all be null " +
                        "or all be non-null.");

                if (removeItemChangedEventHandlers == null)
                    throw new ArgumentNullException("removeItemChangedEventHandlers", "addItemChangedEventHandlers, " +
                        "removeItemChangedEventHandlers and getKeyValuePairForSender must all be null " +
                        "or all be non-null.");

                if (getKeyValuePairForSender == null)
                    throw new ArgumentNullException("getKeyValuePairForSender", "addItemChangedEventHandlers, " +
                        "removeItemChangedEventHandlers and getKeyValuePairForSender must all be null " +
                        "or all be non-null.");
            }

            _unfilteredDictionary = dictionary;
            _filterSettings = filterSettings;
            _addItemChangedEventHandlers = addItemChangedEventHandlers;
            _removeItemChangedEventHandlers = removeItemChangedEventHandlers;
            _getKeyValuePairForSender = getKeyValuePairForSender;

            // initialize
            foreach (KeyValuePair<TKey, TValue> keyValuePair in _unfilteredDictionary)
            {
                if (_filterSettings.ValueMatchesFilter(keyValuePair.Value))
                    Add(keyValuePair);

                if (_addItemChangedEventHandlers != null)
                    _addItemChangedEventHandlers(keyValuePair.Value, this);
            }

            // Subscribing only after the initial copy means the copy loop runs against a source
            // this instance is not yet listening to.
            _unfilteredDictionary.ItemAdded += _unfilteredDictionary_ItemAdded;
            _unfilteredDictionary.ItemRemoved += _unfilteredDictionary_ItemRemoved;
            _filterSettings.Changed += _filterSettings_Changed;
        }

        /// <summary>
        /// Outcomes: a match whose key is absent is added; a match already present is left as is,
        /// so a new value for that key is not stored; a non-match that is present is removed; a
        /// non-match that is absent is ignored. The delegate check enforces the constructor's
        /// all-or-none rule at call time.
        /// </summary>
        public void ItemChanged(object sender, EventArgs e)
        {
            if (_getKeyValuePairForSender == null)
                throw new InvalidOperationException("GetKeyValuePairForSender must be specified in order for this class to handle value changed events.");

            var keyValuePair = _getKeyValuePairForSender(sender);

            if (_filterSettings.ValueMatchesFilter(keyValuePair.Value))
            {
                if (!ContainsKey(keyValuePair.Key))
                    Add(keyValuePair);
            }
            else if (ContainsKey(keyValuePair.Key))
                Remove(keyValuePair.Key);
        }

        /// <summary>
        /// Every added source value reaches the add delegate, just as in the constructor, whether
        /// or not it enters the subset.
        /// </summary>
        private void _unfilteredDictionary_ItemAdded(object sender, AddItemEventArgs<TKey, TValue> e)
        {
            if (_filterSettings.ValueMatchesFilter(e.Item.Value))
                Add(e.Item);

            if (_addItemChangedEventHandlers != null)
                _addItemChangedEventHandlers(e.Item.Value, this);
        }

        private void _unfilteredDictionary_ItemRemoved(object sender, RemoveItemEventArgs<TKey, TValue> e)
        {
            // Removal is by key with no filter test, because the entry may or may not have been in
            // the subset.
            Remove(e.Item.Key);

            if (_removeItemChangedEventHandlers != null)
                _removeItemChangedEventHandlers(e.Item.Value, this);
        }

        private void _filterSettings_Changed(object sender, EventArgs e)
        {
            // Keys are collected first rather than removed inside the loop that enumerates this
            // dictionary.
            List<TKey> removeKeys = new List<TKey>();

            foreach (KeyValuePair<TKey, TValue> keyValuePair in this)
            {
                if (!_filterSettings.ValueMatchesFilter(keyValuePair.Value))
                    removeKeys.Add(keyValuePair.Key);
            }

            Remove(removeKeys);

            {
                // Example: if A matched before and no longer does while B now matches, the first
                // pass removes A and this pass adds B. The ContainsKey check keeps entries that
                // survived the first pass from being added twice.
                List<KeyValuePair<TKey, TValue>> addPairs = new List<KeyValuePair<TKey, TValue>>();

                foreach (KeyValuePair<TKey, TValue> keyValuePair in _unfilteredDictionary)
                {
                    if (_filterSettings.ValueMatchesFilter(keyValuePair.Value) && !ContainsKey(keyValuePair.Key))
                        addPairs.Add(keyValuePair);
                }

                Add(addPairs);
            }
        }

        public delegate void AddItemChangedEventHandlers(TValue value, FilteredBindableDictionary<TKey, TValue> filteredBindableDictionary);

        public delegate void RemoveItemChangedEventHandlers(TValue value, FilteredBindableDictionary<TKey, TValue> filteredBindableDictionary);

        public delegate KeyValuePair<TKey, TValue> GetKeyValuePairForSender(object sender);

        private bool _disposed = false;
        /// <summary>
        /// The _disposed flag makes repeat calls do nothing, so the detach delegate runs only once
        /// per value.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                if (_removeItemChangedEventHandlers != null)
                {
                    // This walks the source's current values, mirroring the add-delegate calls
                    // made for them in the constructor and ItemAdded.
                    foreach (TValue value in _unfilteredDictionary.Values)
                        _removeItemChangedEventHandlers(value, this);
                }

                _unfilteredDictionary.ItemAdded -= _unfilteredDictionary_ItemAdded;
                _unfilteredDictionary.ItemRemoved -= _unfilteredDictionary_ItemRemoved;
                _filterSettings.Changed -= _filterSettings_Changed;

                _disposed = true;
            }
        }
    }
}
