using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Settings for a date picker with a label; no error is shown.
    /// </summary>
    public class LabeledBindableDatePickerSettings : LabeledControlSettings
    {
        private BindableDatePickerSettings _bindableDatePickerSettings;

        public LabeledBindableDatePickerSettings(IBindableField<DateTime?> value)
            : base((BindableErrorProviderSettings)null)
        {
            _bindableDatePickerSettings = new BindableDatePickerSettings(value);
        }

        public BindableDatePickerSettings BindableDatePickerSettings
        {
            get { return _bindableDatePickerSettings; }
        }
    }
}
