/*
 * Extends list-view settings with a typed list of the values behind the selected items. Handlers
 * on SelectedItems' add and remove events keep that list in step. The handlers stay attached until
 * the first Dispose call detaches them; later calls do nothing.
 */
using System;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Keeps SelectedValues in step with SelectedItems: each selected item's Value, in selection
    /// order.
    /// </summary>
    public class MultiSelectBindableListViewSettings<T> : BindableListViewSettings, IDisposable
    {
        private readonly BindableList<T> _selectedValues;
        private bool _disposed;

        public MultiSelectBindableListViewSettings(BindableListViewColumn[] columns, BindableList<BindableListViewItem> items, int defaultSortColumn)
            : base(columns, items, defaultSortColumn)
        {
            // Starts empty; only add events raised after the handlers below are attached put
            // values into it.
            _selectedValues = new BindableList<T>();
            SelectedItems.ItemAdded += this.SelectedItems_ItemAdded;
            SelectedItems.ItemRemoved += this.SelectedItems_ItemRemoved;
        }

        public BindableList<T> SelectedValues
        {
            get { return _selectedValues; }
        }

        private void SelectedItems_ItemAdded(object sender, AddItemEventArgs<BindableListViewItem> e)
        {
            // Each item's Value is cast to T, so a non-null Value of another type throws
            // InvalidCastException here.
            _selectedValues.Add((T)e.Item.Value);
        }

        private void SelectedItems_ItemRemoved(object sender, RemoveItemEventArgs<BindableListViewItem> e)
        {
            // Removes by value rather than by position in the list.
            _selectedValues.Remove((T)e.Item.Value);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                SelectedItems.ItemAdded -= SelectedItems_ItemAdded;
                SelectedItems.ItemRemoved -= SelectedItems_ItemRemoved;
                _disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
    }
}
