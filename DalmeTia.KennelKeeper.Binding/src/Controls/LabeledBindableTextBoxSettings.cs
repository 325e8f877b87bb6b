/*
 * Holds text box settings plus optional error-provider settings for a labeled control; every
 * constructor chains into the two-argument one, which passes the error settings to the base class.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class LabeledBindableTextBoxSettings : LabeledControlSettings
    {
        private BindableTextBoxSettings _bindableTextBoxSettings;
        public LabeledBindableTextBoxSettings(BindableTextBoxSettings bindableTextBoxSettings, BindableErrorProviderSettings bindableErrorProviderSettings)
            : base(bindableErrorProviderSettings)
        {
            _bindableTextBoxSettings = bindableTextBoxSettings;
        }

        /// <summary>
        /// Supplies null as the error-provider settings, as does the text-only constructor below.
        /// </summary>
        public LabeledBindableTextBoxSettings(BindableTextBoxSettings bindableTextBoxSettings)
            : this(bindableTextBoxSettings, null)
        {
        }

        public LabeledBindableTextBoxSettings(IBindableField<string> text, IBindableField<string> error)
            : this(new BindableTextBoxSettings(text), new BindableErrorProviderSettings(error))
        {
            
        }

        public LabeledBindableTextBoxSettings(IBindableField<string> text)
            : this(new BindableTextBoxSettings(text), null)
        {
        }

        /// <summary>
        /// Read-only: the value is set once by the constructor.
        /// </summary>
        public BindableTextBoxSettings BindableTextBoxSettings
        {
            get { return _bindableTextBoxSettings; }
        }
    }
}
