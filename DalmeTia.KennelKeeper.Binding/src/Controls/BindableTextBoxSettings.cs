/*
 * Groups the bindable fields a text box binds to: the text field, fixed at construction, and an
 * optional enabled field that can be set later and may remain null.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableTextBoxSettings
    {
        private IBindableField<string> _text;

        private IBindableField<bool> _enabled;

        public BindableTextBoxSettings(IBindableField<string> text)
        {
            _text = text;
        }

        public IBindableField<string> Text
        {
            get
            {
                return _text;
            }
        }

        public IBindableField<bool> Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
    }
}
