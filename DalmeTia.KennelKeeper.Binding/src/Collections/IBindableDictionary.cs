/*
 * Dictionary contract that raises events before and after each add or removal, plus a pair of
 * events around bulk changes, on top of the general Changed notification.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public interface IBindableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IChangeNotification
    {
        #region Events

        event EventHandler<AddItemEventArgs<TKey, TValue>> AddingItem;
        event EventHandler<AddItemEventArgs<TKey, TValue>> ItemAdded;
        event EventHandler<RemoveItemEventArgs<TKey, TValue>> RemovingItem;
        event EventHandler<RemoveItemEventArgs<TKey, TValue>> ItemRemoved;
        event EventHandler<EventArgs> BulkChanging;
        event EventHandler<EventArgs> BulkChanged;

        #endregion
    }
}
