/*
 * Keeps the button's Text in step with the Text field of its bound settings and passes clicks on
 * to those settings. Bind removes the handler from the old field, shows the new value and then
 * subscribes to the new field, in that order. Dispose removes the handler so the field no longer
 * refers to the button. A null settings object or a null Text field leaves the text empty with
 * nothing subscribed, but clicks still reach settings that have no Text field.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Button whose Text follows the bound settings and whose clicks go to them. With no settings
    /// it shows empty text.
    /// </summary>
    public class BindableButton : Button
    {
        private BindableButtonSettings _settings;

        public BindableButton()
        {
            SetSettings();
        }

        public void Bind(BindableButtonSettings settings)
        {
            Unsubscribe();
            _settings = settings;
            SetSettings();
            Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        private void SetSettings()
        {
            if (_settings == null || _settings.Text == null)
            {
                Text = string.Empty;
            }
            else
            {
                Text = _settings.Text.Value;
            }
        }

        private void Subscribe()
        {
            if (_settings != null && _settings.Text != null)
            {
                _settings.Text.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null && _settings.Text != null)
            {
                _settings.Text.ValueChanged -= _settings_ValueChanged;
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

        protected override void OnClick(EventArgs e)
        {
            if (_settings != null)
            {
                // The settings' Click listeners run before the button's own Click event, which
                // base.OnClick raises.
                _settings.OnClick();
            }
            base.OnClick(e);
        }
    }
}
