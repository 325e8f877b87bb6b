/*
 * Pairs combo-box binding settings with the labelled-control settings of the base class, which
 * receives the error-provider settings.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Settings for a combo box with a label and optional error display.
    /// </summary>
    public class LabeledBindableComboBoxSettings : LabeledControlSettings
    {
        private BindableComboBoxSettings _bindableComboBoxSettings;

        /// <summary>
        /// The error-provider settings go to the base; the combo-box settings are stored exactly as
        /// passed in.
        /// </summary>
        public LabeledBindableComboBoxSettings(BindableComboBoxSettings bindableComboBoxSettings, BindableErrorProviderSettings bindableErrorProviderSettings)
            : base(bindableErrorProviderSettings)
        {
            _bindableComboBoxSettings = bindableComboBoxSettings;
        }

        /// <summary>
        /// Passes null error-provider settings on to the two-argument constructor.
        /// </summary>
        public LabeledBindableComboBoxSettings(BindableComboBoxSettings bindableComboBoxSettings)
            : this(bindableComboBoxSettings, null)
        {
        }

        public BindableComboBoxSettings BindableComboBoxSettings
        {
            get { return _bindableComboBoxSettings; }
        }
    }
}
