/*
 * Date picker kept in step with a bound settings object in both directions. Bind detaches from the
 * previous settings, copies the bound value into the control and subscribes to its ValueChanged,
 * so later changes to the field refresh the control. The control's own OnValueChanged writes its
 * value back into the field. With no settings the control shows null.
 */
using System;
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableDatePicker : NullableDatePicker
    {
        private BindableDatePickerSettings _settings;

        public BindableDatePicker()
            : base()
        {
            SetSettings();
        }

        public void Bind(BindableDatePickerSettings settings)
        {
            // Runs before the replacement so the handler is removed from the old settings, not the
            // new ones.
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
                _settings.Value.Value = Value;
            }
            base.OnValueChanged(e);
        }

        private void SetSettings()
        {
            if (_settings == null)
            {
                Value = null;
                return;
            }

            Value = _settings.Value.Value;
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Value.ValueChanged += new EventHandler<EventArgs>(_settings_ValueChanged);
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Value.ValueChanged -= new EventHandler<EventArgs>(_settings_ValueChanged);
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
