using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Up-down box bound to an int field; it accepts the whole int range so no bound value is
    /// refused.
    /// </summary>
    public class BindableIntegerPicker : NumericUpDown
    {
        private BindableIntegerPickerSettings _settings;

        public BindableIntegerPicker()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            SetSettings();
        }

        public void Bind(BindableIntegerPickerSettings settings)
        {
            // The old field is released first, and the new value is shown before subscribing so
            // this assignment does not come back through the change handler.
            Unsubscribe();
            _settings = settings;
            SetSettings();
            Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (_settings != null)
            {
                // The field's setter ignores equal values, which ends the round trip.
                _settings.Value.Value = (int)Value;
            }
            base.OnValueChanged(e);
        }

        private void SetSettings()
        {
            if (_settings == null)
            {
                Value = 0;
                return;
            }

            Value = _settings.Value.Value;
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Value.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Value.ValueChanged -= _settings_ValueChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
            }
            base.Dispose(disposing);
        }
    }
}
