/*
 * Read-only wrapper exposing one bindable string field as Text, set once at construction.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableLabelSettings
    {
        private IBindableField<string> _text;

        public BindableLabelSettings(IBindableField<string> text)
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
    }
}
