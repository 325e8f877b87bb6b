/*
 * Settings for a bindable link label. The string field is fixed at construction, the optional
 * enabled field can be replaced at any time, and OnClick raises the Click event to any
 * subscribers.
 */
using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableLinkLabelSettings : BindableControlSettings
    {
        public event EventHandler Click;
            
        public BindableLinkLabelSettings(IBindableField<string> text)
        {
            _text = text;
        }

        private IBindableField<string> _text;

        public IBindableField<string> Text
        {
            get { return _text; }
        }

        private IBindableField<bool> _enabled;

        public IBindableField<bool> Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        internal void OnClick()
        {
            // Does nothing when no handler is attached.
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
