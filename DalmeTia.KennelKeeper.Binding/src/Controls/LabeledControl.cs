/*
 * A user control with a label whose ErrorProvider icon shows the text of a bindable error field.
 * Bind replaces the settings, refreshes the icon and re-subscribes to changes of the error field.
 * Dispose in the designer part calls Unsubscribe, so a bound control stops listening when it is
 * disposed.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public partial class LabeledControl : UserControl
    {
        /// <summary>
        /// Null until Bind is called. Every access below checks this field and its nested error
        /// field for null.
        /// </summary>
        LabeledControlSettings _settings;
       
        public LabeledControl()
        {
            this.InitializeComponent();
            // Runs with no settings, so the error icon starts cleared.
            this.SetSettings();
        }

        public void Bind(LabeledControlSettings settings)
        {
            // Detaches from the previous settings before they are replaced; otherwise the old
            // error field would keep updating this control.
            Unsubscribe();

            _settings = settings;
            this.SetSettings();

            Subscribe();
        }

        /// <summary>
        /// The Text property reads and writes the label's text rather than the control's own text.
        /// The attributes let the designer show and save it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }
        
        void _settings_ValueChanged(object sender, EventArgs e)
        {
            this.SetSettings();
        }

        void SetSettings()
        {
            // If any link in the settings chain is null, the control shows no error.
            if (_settings == null || _settings.BindableErrorProviderSettings == null || _settings.BindableErrorProviderSettings.Error == null)
            {
                // An empty string clears the ErrorProvider icon next to the label.
                _errorProvider.SetError(_label, string.Empty);

                return;
            }

            _errorProvider.SetError(_label, _settings.BindableErrorProviderSettings.Error.Value);
        }

        /// <summary>
        /// Uses the same null checks as SetSettings, so binding settings that have no error field
        /// subscribes to nothing.
        /// </summary>
        private void Subscribe()
        {
            if (_settings != null && _settings.BindableErrorProviderSettings != null && _settings.BindableErrorProviderSettings.Error != null)
            {
                _settings.BindableErrorProviderSettings.Error.ValueChanged += _settings_ValueChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null && _settings.BindableErrorProviderSettings != null && _settings.BindableErrorProviderSettings.Error != null)
            {
                _settings.BindableErrorProviderSettings.Error.ValueChanged -= _settings_ValueChanged;
            }
        }
    }
}
