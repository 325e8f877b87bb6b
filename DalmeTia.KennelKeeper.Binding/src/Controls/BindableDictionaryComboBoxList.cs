/*
 * Keeps a sorted combo box item list in step with a BindableDictionary. The supplied delegate
 * turns each dictionary entry into an item, and entries that yield the same text share one item,
 * tracked by a per-text counter. The constructor builds and sorts the initial items, then
 * subscribes to the dictionary's add and remove events. Added entries are inserted in sort order,
 * and an item is removed only when the last entry with its text goes. Dispose unsubscribes from
 * the dictionary.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Collections;


namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public sealed class BindableDictionaryComboBoxList<TKey, TValue> : ComboBoxList, IDisposable
    {
        public delegate BindableComboBoxItem GetItemForKeyValuePair(KeyValuePair<TKey, TValue> keyValuePair);
        

        private BindableDictionary<TKey, TValue> _dictionary;

        /// <summary>
        /// Maps each item text to the number of dictionary entries producing it; its keys are the
        /// texts of the items in the list.
        /// </summary>
        private Dictionary<string, Counter> _texts;

        private GetItemForKeyValuePair _getItemForKeyValuePair;

        private bool _disposed;


        public BindableDictionaryComboBoxList(BindableDictionary<TKey, TValue> dictionary,
            bool allowNull, GetItemForKeyValuePair getItemForKeyValuePair)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            if (getItemForKeyValuePair == null)
            {
                throw new ArgumentNullException("getItemForKeyValuePair");
            }

            this._dictionary = dictionary;
            this._texts = new Dictionary<string, Counter>();
            this._getItemForKeyValuePair = getItemForKeyValuePair;


            if (allowNull)
            {
                // The blank null item gets a counter of 1 like any other text, so an entry whose
                // text is empty increments it to 2 rather than adding a second blank item.
                this._texts.Add(string.Empty, new Counter());
                this.Add(new BindableComboBoxItem(null, string.Empty));
            }

            foreach (var item in dictionary)
            {
                var comboBoxItem = this._getItemForKeyValuePair(item);

                Counter counter;
                // Repeated text keeps the first entry's item and only counts: entries A and B both
                // mapping to "Rex" give one item with a count of 2.
                if (this._texts.TryGetValue(comboBoxItem.Text, out counter))
                {
                    counter.Count++;
                }
                else
                {
                    this._texts.Add(comboBoxItem.Text, new Counter());

                    this.Add(comboBoxItem);
                }
            }

            // Items are appended unsorted and then sorted once, instead of being placed one by
            // one.
            this.Sort();

            this._dictionary.ItemAdded += _dictionary_ItemAdded;
            this._dictionary.ItemRemoved += _dictionary_ItemRemoved;
        }

        private void _dictionary_ItemAdded(object sender, AddItemEventArgs<TKey, TValue> e)
        {
            var comboBoxItem = this._getItemForKeyValuePair(e.Item);

            Counter counter;
            if (this._texts.TryGetValue(comboBoxItem.Text, out counter))
            {
                counter.Count++;
            }
            else
            {
                this._texts.Add(comboBoxItem.Text, new Counter());

                // Later additions use AddSorted so the list keeps its order without a full
                // re-sort.
                this.AddSorted(comboBoxItem);
            }
        }

        private void _dictionary_ItemRemoved(object sender, RemoveItemEventArgs<TKey, TValue> e)
        {
            var comboBoxItem = this._getItemForKeyValuePair(e.Item);

            // A text that was never counted has nothing to remove.
            if (!this._texts.ContainsKey(comboBoxItem.Text))
            {
                return;
            }

            var counter = this._texts[comboBoxItem.Text];

            // A count of 1 means this was the last entry with this text, so the text and its item
            // go; otherwise "Rex" at 2 drops to 1 and stays listed.
            if (counter.Count == 1)
            {
                this._texts.Remove(comboBoxItem.Text);

                this.Remove(comboBoxItem);
            }
            else
            {
                counter.Count--;
            }
        }


        public void Dispose()
        {
            // The _disposed flag makes repeated Dispose calls do nothing.
            if (!this._disposed)
            {
                this._dictionary.ItemAdded -= _dictionary_ItemAdded;
                this._dictionary.ItemRemoved -= _dictionary_ItemRemoved;

                this._disposed = true;
            }
        }

        /// <summary>
        /// Counter is a reference type, so incrementing the instance returned by TryGetValue
        /// updates the stored count in place; it starts at 1 because it is created for the first
        /// entry with a text.
        /// </summary>
        private class Counter
        {
            private int _count = 1;


            public Counter()
            {
            }


            public int Count
            {
                get
                {
                    return this._count;
                }

                set
                {
                    this._count = value;
                }
            }
        }
    }
}
