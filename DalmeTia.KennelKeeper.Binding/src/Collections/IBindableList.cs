/*
 * List contract that reports each added and removed item, plus the general Changed notification.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public interface IBindableList<T> : IList<T>, IChangeNotification
    {
        #region Events

        event EventHandler<AddItemEventArgs<T>> ItemAdded;
        event EventHandler<RemoveItemEventArgs<T>> ItemRemoved;

        #endregion
    }
}
