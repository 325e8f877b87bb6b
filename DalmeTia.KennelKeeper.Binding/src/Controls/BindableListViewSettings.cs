/*
 * Holds the data a bindable list view is configured with: its columns, its bound items, the
 * default sort column, an optional view field and a separate list of selected items. The
 * single-select subclass keeps one bindable field and the first selected row in step in both
 * directions. When the selection list gains a row, the field takes that row's value, and when the
 * field changes, the matching row is selected.
 */
using System;
using DalmeTia.KennelKeeper.Binding.Collections;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Columns and items must be non-null. The selection list is always created here, so it is
    /// never null.
    /// </summary>
    public abstract class BindableListViewSettings
    {
        private readonly BindableListViewColumn[] _columns;
        private readonly BindableList<BindableListViewItem> _items;
        /// <summary>
        /// Stored as given. Its range is not checked against the number of columns.
        /// </summary>
        private readonly int _defaultSortColumn;
        /// <summary>
        /// Unlike the other members, the view field is not set by the constructor and stays null
        /// until it is assigned.
        /// </summary>
        private IBindableField<View> _view;
        private readonly BindableList<BindableListViewItem> _selectedItems;

        protected BindableListViewSettings(BindableListViewColumn[] columns, BindableList<BindableListViewItem> items, int defaultSortColumn)
        {
            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            _columns = columns;
            _items = items;
            _defaultSortColumn = defaultSortColumn;
            _selectedItems = new BindableList<BindableListViewItem>();
        }

        public BindableListViewColumn[] GetColumns()
        {
            return _columns;
        }

        public BindableList<BindableListViewItem> Items
        {
            get { return _items; }
        }

        public int DefaultSortColumn
        {
            get { return this._defaultSortColumn; }
        }

        public IBindableField<View> View
        {
            get { return _view; }
            set { _view = value; }
        }

        public BindableList<BindableListViewItem> SelectedItems
        {
            get { return _selectedItems; }
        }

        public event EventHandler DoubleClick;

        /// <summary>
        /// Internal, so only code in this assembly can raise DoubleClick. The sender is these
        /// settings, not the control.
        /// </summary>
        internal void OnDoubleClick()
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Keeps SelectedValue and SelectedItems in step. Handlers are attached in the constructor and
    /// detached by Dispose.
    /// </summary>
    public class SingleSelectBindableListViewSettings<T> : BindableListViewSettings, IDisposable
    {
        private readonly IBindableField<T> _selectedValue;
        private bool _disposed;

        public SingleSelectBindableListViewSettings(IBindableField<T> selectedValue, BindableListViewColumn[] columns, BindableList<BindableListViewItem> items, int defaultSortColumn)
            : base(columns, items, defaultSortColumn)
        {
            if (selectedValue == null)
            {
                throw new ArgumentNullException("selectedValue");
            }

            _selectedValue = selectedValue;
            // The initial selection is applied before the handlers are attached, so making it does
            // not write back into the field.
            SelectValue(_selectedValue.Value);
            SelectedItems.ItemAdded += this.SelectedItems_ItemAdded;
            SelectedItems.ItemRemoved += this.SelectedItems_ItemRemoved;
            _selectedValue.ValueChanged += this._selectedValue_ValueChanged;
        }

        public IBindableField<T> SelectedValue
        {
            get { return _selectedValue; }
        }

        /// <summary>
        /// Builds the row for one entry of a dictionary keyed by id; subclasses that build rows
        /// this way override it.
        /// </summary>
        protected virtual DictionaryBindableListViewItemList<Guid, T>.GetBindableListViewItemForKeyValuePair GetItemList
        {
            get { return null; }
        }

        /// <summary>
        /// The row's untyped Value is cast to T. A row whose value is not a T throws
        /// InvalidCastException here.
        /// </summary>
        private void SelectedItems_ItemAdded(object sender, AddItemEventArgs<BindableListViewItem> e)
        {
            _selectedValue.Value = (T)e.Item.Value;
        }

        /// <summary>
        /// Removing a selected row clears the field to default(T).
        /// </summary>
        private void SelectedItems_ItemRemoved(object sender, RemoveItemEventArgs<BindableListViewItem> e)
        {
            _selectedValue.Value = default(T);
        }

        private void _selectedValue_ValueChanged(object sender, EventArgs e)
        {
            SelectValue(_selectedValue.Value);
        }

        /// <summary>
        /// Selects the first row in Items whose value equals the given value. Clearing goes through
        /// RemoveAt so that each removal raises ItemRemoved.
        /// </summary>
        private void SelectValue(T value)
        {
            // Returns early when the first selected row already holds the value. This stops a
            // write from a selection handler from triggering a second pass through the same value.
            if (SelectedItems.Count > 0 && SelectedItems[0].Value.Equals(value))
            {
                return;
            }

            while (SelectedItems.Count > 0)
            {
                SelectedItems.RemoveAt(0);
            }

            // If no row matches, the selection is left empty.
            foreach (BindableListViewItem item in Items)
            {
                if (item.Value.Equals(value))
                {
                    SelectedItems.Add(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Handlers are detached only on the first call; later calls do nothing. The disposing flag
        /// does not change what is done.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                SelectedItems.ItemAdded -= SelectedItems_ItemAdded;
                SelectedItems.ItemRemoved -= SelectedItems_ItemRemoved;
                _selectedValue.ValueChanged -= _selectedValue_ValueChanged;
                _disposed = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
    }
}
