/*
 * Wraps a Stack<T> so that each push and each pop is followed by a Changed notification, while
 * Peek, Contains, Count and enumeration only read the inner stack and raise nothing. Because the
 * event is implemented explicitly, listeners can reach it only through the IChangeNotification
 * interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Collections
{
    /// <summary>
    /// Stack that raises Changed after each push and each pop. Enumeration runs from the top down.
    /// </summary>
    public class BindableStack<T> : IEnumerable<T>, IChangeNotification
    {
        private event EventHandler<EventArgs> _changed;
        /// <summary>
        /// Subscribers must hold the stack as IChangeNotification to add or remove handlers; both
        /// accessors go to the private _changed field.
        /// </summary>
        event EventHandler<EventArgs> IChangeNotification.Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        private Stack<T> _stack;

        public BindableStack()
        {
            _stack = new Stack<T>();
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread with this stack as sender; with no
        /// subscriber nothing happens.
        /// </summary>
        protected void OnChanged(EventArgs e)
        {
            if (_changed != null)
            {
                _changed(this, e);
            }
        }

        public void Push(T item)
        {
            _stack.Push(item);
            // Raised after the push, so a handler reading Count or Peek already sees the new item.
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// An empty stack throws here, before any event fires.
        /// </summary>
        public T Pop()
        {
            T item = _stack.Pop();
            OnChanged(EventArgs.Empty);
            return item;
        }

        /// <summary>
        /// Raises no event; on an empty stack Stack&lt;T&gt;.Peek throws InvalidOperationException.
        /// </summary>
        public T Peek()
        {
            return _stack.Peek();
        }

        public bool Contains(T item)
        {
            return _stack.Contains(item);
        }

        public int Count
        {
            get
            {
                return _stack.Count;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _stack.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _stack.GetEnumerator();
        }
    }
}
