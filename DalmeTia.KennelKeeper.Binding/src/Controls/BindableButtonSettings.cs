using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a button: the text field is given when the object is created, and
    /// clicks are reported through the Click event.
    /// </summary>
    public class BindableButtonSettings
    {
        public event EventHandler Click;

        private IBindableField<string> _text;

        public BindableButtonSettings(IBindableField<string> text)
        {
            _text = text;
        }

        public IBindableField<string> Text
        {
            get { return _text; }
        }

        internal void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
