/*
 * Wraps a List<T> so that each single add or remove raises an item event and then the Changed
 * notification, letting listeners track the contents. Insert and Add go through OnItemAdded;
 * RemoveAt and Remove(T) go through OnItemRemoved. Each of these fires its specific event first
 * and then _changed. Remove(IEnumerable<T>) places its per-item removals between BulkChanging and
 * BulkChanged. Sort raises no event, and the indexer setter and Clear throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    public class BindableList<T> : IBindableList<T>
    {
        public event EventHandler<AddItemEventArgs<T>> ItemAdded;
        public event EventHandler<RemoveItemEventArgs<T>> ItemRemoved;
        public event EventHandler BulkChanging;
        public event EventHandler BulkChanged;
        /// <summary>
        /// Private backing for the explicitly implemented IChangeNotification.Changed, so
        /// subscribers reach it only through that interface; it fires after every ItemAdded or
        /// ItemRemoved.
        /// </summary>
        private event EventHandler<EventArgs> _changed;
        event EventHandler<EventArgs> IChangeNotification.Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        List<T> _list;

        public BindableList()
        {
            _list = new List<T>();
        }

        /// <summary>
        /// Reorders the items in place without raising any event, so listeners are not told that
        /// the order changed.
        /// </summary>
        public void Sort(Comparison<T> comparison)
        {
            _list.Sort(comparison);
        }

        public T[] ToArray()
        {
            return _list.ToArray();
        }

        protected void OnItemAdded(AddItemEventArgs<T> e)
        {
            // The null check skips raising when there are no subscribers, but OnChanged still runs
            // afterwards, so Changed follows each added item either way.
            if (ItemAdded != null)
            {
                ItemAdded(this, e);
            }
            OnChanged(EventArgs.Empty);
        }

        protected void OnItemRemoved(RemoveItemEventArgs<T> e)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, e);
            }
            OnChanged(EventArgs.Empty);
        }

        protected void OnBulkChanging(EventArgs e)
        {
            if (BulkChanging != null)
            {
                BulkChanging(this, e);
            }
        }

        protected void OnBulkChanged(EventArgs e)
        {
            if (BulkChanged != null)
            {
                BulkChanged(this, e);
            }
        }

        protected void OnChanged(EventArgs e)
        {
            if (_changed != null)
            {
                _changed(this, e);
            }
        }

        public int IndexOf(T item)
        {
            return _list.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            _list.Insert(index, item);
            OnItemAdded(new AddItemEventArgs<T>(item));
        }

        public void RemoveAt(int index)
        {
            // The item is read before removal so the event can report it; an out-of-range index
            // throws here, before anything changes or fires.
            T item = _list[index];
            _list.RemoveAt(index);
            OnItemRemoved(new RemoveItemEventArgs<T>(item));
        }

        public T this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                // Setting always throws, so items change only through the add and remove methods,
                // which raise events.
                throw new NotSupportedException("This method is not supported.");
            }
        }

        public void Add(T item)
        {
            _list.Add(item);
            OnItemAdded(new AddItemEventArgs<T>(item));
        }

        /// <summary>
        /// Reachable only through an ICollection&lt;T&gt; reference, and it always throws.
        /// </summary>
        void ICollection<T>.Clear()
        {
            throw new NotSupportedException("This method is not supported.");
        }

        public bool Contains(T item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return ((ICollection<T>)_list).IsReadOnly; ; }
        }

        public bool Remove(T item)
        {
            // Only the first equal element is removed; when nothing matches, no event fires and
            // false is returned.
            bool removed = _list.Remove(item);
            if (removed)
            {
                OnItemRemoved(new RemoveItemEventArgs<T>(item));
            }
            return removed;
        }

        /// <summary>
        /// Each item goes through Remove(T), so ItemRemoved and Changed fire for each element
        /// removed between the bulk events. Items not found are skipped: removing {a, x} from [a,
        /// b] fires ItemRemoved once, for a.
        /// </summary>
        public void Remove(IEnumerable<T> items)
        {
            OnBulkChanging(EventArgs.Empty);
            foreach (T item in items)
            {
                Remove(item);
            }
            OnBulkChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Hands out List&lt;T&gt;'s enumerator, so adding or removing during enumeration makes its
        /// next MoveNext throw.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
