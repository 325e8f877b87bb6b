using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Check box whose checked state follows the bound field, and writes user changes back to it.
    /// With no settings bound it stays unchecked.
    /// </summary>
    public class BindableCheckBox : CheckBox
    {
        private BindableCheckBoxSettings _settings;

        public BindableCheckBox()
        {
            SetSettings();
        }

        public void Bind(BindableCheckBoxSettings settings)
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

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (_settings != null)
            {
                _settings.Checked.Value = Checked;
            }
            base.OnCheckedChanged(e);
        }

        private void SetSettings()
        {
            if (_settings == null)
            {
                Checked = false;
            }
            else if (Checked != _settings.Checked.Value)
            {
                // Only assigns on a difference, so the write-back from OnCheckedChanged does not
                // come round again.
                Checked = _settings.Checked.Value;
            }
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Checked.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Checked.ValueChanged -= _settings_ValueChanged;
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
