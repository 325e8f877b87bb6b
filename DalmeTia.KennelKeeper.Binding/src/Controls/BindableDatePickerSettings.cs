/*
 * Holds the nullable date field that a date picker binds to; the field is set once in the
 * constructor and exposed read-only.
 */
using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableDatePickerSettings
    {
        private IBindableField<DateTime?> _value;

        public BindableDatePickerSettings(IBindableField<DateTime?> value)
        {
            _value = value;
        }

        public IBindableField<DateTime?> Value
        {
            get
            {
                return _value;
            }
        }
    }
}
