/*
 * Concrete bindable field that keeps its value in a private field, giving the base class's
 * change-checking Value setter and events a plain storage slot; the constructor stores the initial
 * value without raising any event.
 */
using System;
namespace DalmeTia.KennelKeeper.Binding
{
    public class BindableField<T> : BaseBindableField<T>
    {
        private T _value;

        public BindableField(T value)
            : this(value, null, null)
        {
        }

        public BindableField(T value, EventHandler<EventArgs> valueChangingHandler, EventHandler<EventArgs> valueChangedHandler)
            : base(valueChangingHandler, valueChangedHandler)
        {
            _value = value;
        }

        protected override T UnderlyingValue
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

    }
}
