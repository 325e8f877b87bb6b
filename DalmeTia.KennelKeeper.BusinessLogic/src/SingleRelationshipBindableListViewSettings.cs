/*
 * Keeps a list view's selection in two-way sync with a single parent-to-child relationship. The
 * constructor selects the item matching the current child and then hooks three events. Adding or
 * removing a selected item relates or unrelates whatever the supplied delegate returns for that
 * item's child. A change to the relationship reselects the matching item. Dispose unhooks all
 * three handlers.
 */
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	public class SingleRelationshipBindableListViewSettings<TParent, TChild> : BindableListViewSettings, System.IDisposable
		where TParent : Entity<TParent>, new()
		where TChild : Entity<TChild>, new() {
		private readonly SingleRelationship<TParent, TChild> _relationshipType;
		private readonly GetChildRelationshipType<TParent, TChild> _getChildRelationshipType;
		private bool _disposed;
		/// <summary>
		/// Creates a new SingleRelationshipBindableListViewSettings instance.
		/// </summary>
		/// <param name="relationshipType">The relationship type.</param>
		/// <param name="columns">The columns.</param>
		/// <param name="items">The items.</param>
		/// <param name="getChildRelationshipType">The method used to get the child relationship type with.</param>
		/// <param name="defaultSortColumn">One-based index of default sort column, or zero.</param>
		public SingleRelationshipBindableListViewSettings(SingleRelationship<TParent, TChild> relationshipType, BindableListViewColumn[] columns, BindableList<BindableListViewItem> items, GetChildRelationshipType<TParent, TChild> getChildRelationshipType, int defaultSortColumn)
			: base(columns, items, defaultSortColumn) {
			if (relationshipType == null) {
				throw new System.ArgumentNullException("relationshipType");
			}

			if (getChildRelationshipType == null) {
				throw new System.ArgumentNullException("getChildRelationshipType");
			}

			_relationshipType = relationshipType;
			_getChildRelationshipType = getChildRelationshipType;

			// Selection runs before the handlers are attached, so this first selection does not
			// call Relate. Passing true lets a null-valued item be selected when there is no
			// child.
			SelectValue(_relationshipType.Child, true);

			SelectedItems.ItemAdded += new System.EventHandler<AddItemEventArgs<BindableListViewItem>>(SelectedItems_ItemAdded);
			SelectedItems.ItemRemoved += new System.EventHandler<RemoveItemEventArgs<BindableListViewItem>>(SelectedItems_ItemRemoved);
			_relationshipType.Changed += new System.EventHandler<System.EventArgs>(_relationshipType_ValueChanged);
		}
		/// <summary>
		/// Gets the relationship type for this settings instance.
		/// </summary>
		public SingleRelationship<TParent, TChild> RelationshipType {
			get { return _relationshipType; }
		}
		private void SelectedItems_ItemAdded(object sender, AddItemEventArgs<BindableListViewItem> e) {
			if (e.Item.Value != null) {
				// An added item with a null value relates nothing.
				_relationshipType.Relate(_getChildRelationshipType((TChild)e.Item.Value));
			}
		}
		private void SelectedItems_ItemRemoved(object sender, RemoveItemEventArgs<BindableListViewItem> e) {
			// Unlike the add handler, this one passes a null item value to the delegate as a null
			// child.
			_relationshipType.Unrelate(_getChildRelationshipType((TChild)e.Item.Value));
		}
		private void _relationshipType_ValueChanged(object sender, System.EventArgs e) {
			// With includeNull false, a null child clears the selection and selects no item.
			SelectValue(_relationshipType.Child, false);
		}
		private void SelectValue(TChild value, bool includeNull) {
			// Returning early skips clearing and re-adding a selection that already matches, which
			// would fire the remove and add handlers again.
			if (SelectedItems.Count > 0 && SelectedItems[0].Value != null && SelectedItems[0].Value.Equals(value)) {
				return;
			}

			// Each removal raises ItemRemoved and so calls Unrelate.
			while (SelectedItems.Count > 0) {
				SelectedItems.RemoveAt(0);
			}

			foreach (BindableListViewItem item in base.Items) {
				// Only the first match is selected. For example, a null value with includeNull
				// true picks the first null-valued item, while a null value with includeNull false
				// matches nothing.
				if (includeNull && value == null && item.Value == null
					|| value != null && value.Equals(item.Value)) {
					SelectedItems.Add(item);
					return;
				}
			}
		}
		protected virtual void Dispose(bool disposing) {
			// The _disposed flag makes later Dispose calls skip the unhooking. Removing new
			// delegate instances works because delegates compare by target and method.
			if (disposing && !_disposed) {
				SelectedItems.ItemAdded -= new System.EventHandler<AddItemEventArgs<BindableListViewItem>>(SelectedItems_ItemAdded);
				SelectedItems.ItemRemoved -= new System.EventHandler<RemoveItemEventArgs<BindableListViewItem>>(SelectedItems_ItemRemoved);
				_relationshipType.Changed -= new System.EventHandler<System.EventArgs>(_relationshipType_ValueChanged);

				_disposed = true;
			}
		}
		/// <summary>
		/// Cleans up any resources used by this instance, including the unhooking of instance event handlers.
		/// </summary>
		public void Dispose() {
			Dispose(true);
		}
	}
}
