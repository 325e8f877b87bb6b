/*
 * Holds a value of type T behind abstract storage and raises events around each real change. A
 * write through Value compares the old and new value. Only when they differ does it raise
 * ValueChanging, store the value, then raise ValueChanged followed by the general Changed
 * notification. The untyped IBindableField members let callers read, write or copy values as
 * object. The explicit IChangeNotification.Changed lets other objects react to any change without
 * knowing T.
 */
using System;
namespace DalmeTia.KennelKeeper.Binding
{
    public abstract class BaseBindableField<T> : IBindableField<T>, IChangeNotification
    {
        private event EventHandler<EventArgs> _changed;
        private EventHandler<EventArgs> _valueChanging;
        private EventHandler<EventArgs> _valueChanged;

        protected BaseBindableField()
            : this(null, null)
        {
        }

        /// <summary>
        /// Handlers passed here are subscribed before any added later through the events, so they
        /// run first.
        /// </summary>
        protected BaseBindableField(EventHandler<EventArgs> valueChangingHandler, EventHandler<EventArgs> valueChangedHandler)
        {
            if (valueChangingHandler != null)
            {
                _valueChanging += valueChangingHandler;
            }

            if (valueChangedHandler != null)
            {
                _valueChanged += valueChangedHandler;
            }
        }

        /// <summary>
        /// Storage supplied by subclasses; reading or writing it directly raises no events.
        /// </summary>
        protected abstract T UnderlyingValue { get; set; }

        protected virtual void OnValueChanging(EventArgs e)
        {
            if (_valueChanging != null)
            {
                _valueChanging(this, e);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (_valueChanged != null)
            {
                _valueChanged(this, e);
            }

            // Overriding OnValueChanged without calling base also silences Changed.
            OnChanged(e);
        }

        protected virtual void OnChanged(EventArgs e)
        {
            if (_changed != null)
            {
                _changed(this, e);
            }
        }

        #region IBindableField<T> Members

        public T Value
        {
            get
            {
                return UnderlyingValue;
            }
            set
            {
                // Boxed to object so null can be tested for any T; for a value type currValue is
                // never null and the Equals branch always runs. Setting null over null, or a value
                // equal to the current one, raises nothing.
                object currValue = UnderlyingValue;
                if (currValue != null)
                {
                    if (!currValue.Equals(value))
                    {
                        OnValueChanging(EventArgs.Empty);
                        UnderlyingValue = value;
                        OnValueChanged(EventArgs.Empty);
                    }
                }
                else
                {
                    if (value != null)
                    {
                        OnValueChanging(EventArgs.Empty);
                        UnderlyingValue = value;
                        OnValueChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler<EventArgs> ValueChanging
        {
            add { _valueChanging += value; }
            remove { _valueChanging -= value; }
        }

        public event EventHandler<EventArgs> ValueChanged
        {
            add { _valueChanged += value; }
            remove { _valueChanged -= value; }
        }

        object IBindableField.GetValue()
        {
            return UnderlyingValue;
        }

        void IBindableField.SetValue(object value)
        {
            // The cast throws when value is not a T, or is null for a non-nullable value type.
            Value = (T)value;
        }

        void IBindableField.InitializeValue(IBindableField value)
        {
            // Copies the other field's value straight into storage, skipping the equality check
            // and all events.
            UnderlyingValue = (T)value.GetValue();
        }

        #endregion

        #region IChangeNotification Members

        event System.EventHandler<EventArgs> IChangeNotification.Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        #endregion
    }
}
