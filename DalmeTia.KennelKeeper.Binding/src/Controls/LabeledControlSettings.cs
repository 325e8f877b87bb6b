
/*
 * The base for labeled control settings. It holds the error provider settings whose error field
 * LabeledControl displays next to its label.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public abstract class LabeledControlSettings
    {
        private BindableErrorProviderSettings _bindableErrorProviderSettings;

        protected LabeledControlSettings(BindableErrorProviderSettings bindableErrorProviderSettings)
        {
            _bindableErrorProviderSettings = bindableErrorProviderSettings;
        }

        /// <summary>
        /// Convenience constructor that wraps a bare error field in a new
        /// BindableErrorProviderSettings.
        /// </summary>
        protected LabeledControlSettings(IBindableField<string> error)
            : this(new BindableErrorProviderSettings(error))
        {
        }

        /// <summary>
        /// Can be replaced after construction. LabeledControl reads it only during Bind and when
        /// the error field changes, so a replacement takes effect on the next Bind.
        /// </summary>
        public BindableErrorProviderSettings BindableErrorProviderSettings
        {
            get { return _bindableErrorProviderSettings; }
            set { _bindableErrorProviderSettings = value; }
        }
    }
}
