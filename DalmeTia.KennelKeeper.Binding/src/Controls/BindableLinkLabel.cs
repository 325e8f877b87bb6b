/*
 * A WinForms link label that takes its Text and Enabled values from a BindableLinkLabelSettings
 * object and forwards its clicks to that object. Bind swaps in new settings, detaching from the
 * old object's value-change events before attaching to the new one's. Both events feed one handler
 * that reapplies both properties. With no settings, or with a missing Text or Enabled value, the
 * label shows an empty string and stays enabled.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableLinkLabel : LinkLabel, IBindableControl
    {
        public BindableLinkLabel()
        {
            SetSettings();
        }

        BindableLinkLabelSettings _settings;

        public void Bind(BindableLinkLabelSettings settings)
        {
            // This must run while _settings still holds the old object; otherwise the old object's
            // events would keep updating this label.
            Unsubscribe();

            _settings = settings;

            SetSettings();

            Subscribe();
        }

        void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        /// <summary>
        /// Both properties are rebuilt from scratch on every call, so a change to either value
        /// refreshes the whole label.
        /// </summary>
        void SetSettings()
        {
            if (_settings == null || _settings.Text == null)
            {
                this.Text = String.Empty;
                this.Enabled = true;
            }
            else
            {
                this.Text = _settings.Text.Value;
            }

            if (_settings == null || _settings.Enabled == null)
                this.Enabled = true;
            else
                this.Enabled = _settings.Enabled.Value;
        }
        
        void Subscribe()
        {
            if (_settings != null && _settings.Text != null)
                _settings.Text.ValueChanged += new EventHandler<EventArgs>(_settings_ValueChanged);

            if (_settings != null && _settings.Enabled != null)
                _settings.Enabled.ValueChanged += new EventHandler<EventArgs>(_settings_ValueChanged);
        }

        /// <summary>
        /// A new delegate instance still removes the earlier subscription, because delegate
        /// equality compares the target and the method.
        /// </summary>
        void Unsubscribe()
        {
            if (_settings != null && _settings.Text != null)
                _settings.Text.ValueChanged -= new EventHandler<EventArgs>(_settings_ValueChanged);

            if (_settings != null && _settings.Enabled != null)
                _settings.Enabled.ValueChanged -= new EventHandler<EventArgs>(_settings_ValueChanged);
        }

        protected override void Dispose(bool disposing)
        {
 	        if (disposing)
                Unsubscribe();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Clicks go only to the settings object, and do nothing while the label is unbound.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_settings != null)
                _settings.OnClick();
        }
        
        public BindableControlSettings BindableControlSettings
        {
            get { return _settings; }
        }
    }
}
