/*
 * A group box whose visibility follows a bindable bool. Bind unhooks the previous settings, stores
 * the new ones, applies the visibility and subscribes, so that later changes reapply it. With no
 * settings or no Visible field, the box is shown.
 */
using System;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableGroupBox : GroupBox
    {
        private BindableGroupBoxSettings _settings;

        public BindableGroupBox()
        {
            SetSettings();
        }

        public void Bind(BindableGroupBoxSettings settings)
        {
            // Unhook the old settings first so their changes no longer toggle this box.
            this.Unsubscribe();

            _settings = settings;

            SetSettings();
            this.Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        private void SetSettings()
        {
            if (_settings == null
                || _settings.Visible == null)
            {
                this.Visible = true;
            }
            else
            {
                this.Visible = _settings.Visible.Value;
            }
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                if (_settings.Visible != null)
                {
                    _settings.Visible.ValueChanged += _settings_ValueChanged;
                }
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                if (_settings.Visible != null)
                {
                    _settings.Visible.ValueChanged -= _settings_ValueChanged;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detach on dispose so the Visible field no longer calls into a disposed control.
                this.Unsubscribe();
            }

            base.Dispose(disposing);
        }
    }
}
