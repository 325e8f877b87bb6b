/*
 * Shows the Text field of its bound settings and refreshes whenever that field reports a change.
 * Bind removes the handler from the previous field before it stores the new settings, sets the
 * text, and only then subscribes. Dispose removes the handler so the field no longer holds a
 * reference to the label.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Label whose Text follows the bound field. With no settings it shows empty text.
    /// </summary>
    public class BindableLabel : Label
    {
        private BindableLabelSettings _settings;

        public BindableLabel()
        {
            SetSettings();
        }

        public void Bind(BindableLabelSettings settings)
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
            if (_settings == null)
            {
                Text = string.Empty;
            }
            else
            {
                // There is no null check on the Text field here, so settings bound to a label must
                // carry one or this line throws.
                Text = _settings.Text.Value;
            }
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Text.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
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
    }
}
