/*
 * Untyped and typed views of a value that raises events before and after it changes, plus the
 * shared Changed notification interface.
 */
using System;

namespace DalmeTia.KennelKeeper.Binding
{
    public interface IBindableField : IChangeNotification
    {
        event EventHandler<EventArgs> ValueChanging;
        event EventHandler<EventArgs> ValueChanged;

        object GetValue();
        void SetValue(object value);
        void InitializeValue(IBindableField value);
    }

    public interface IBindableField<T> : IBindableField
    {
        T Value { get; set; }
    }

    public interface IChangeNotification
    {
        event EventHandler<EventArgs> Changed;
    }
}
