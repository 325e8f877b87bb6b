namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// A combo box entry: the bound value and the text shown for it. Two items are equal when both
    /// value and text are equal, so an item rebuilt from the same data matches the one in a list.
    /// </summary>
    public class BindableComboBoxItem
    {
        private object _value;

        private string _text;

        /// <summary>
        /// Shows the value's own text; a null value shows as empty.
        /// </summary>
        public BindableComboBoxItem(object value)
            : this(value, value == null ? string.Empty : value.ToString())
        {
        }

        public BindableComboBoxItem(object value, string text)
        {
            _value = value;
            _text = text;
        }

        public object Value
        {
            get { return _value; }
        }

        public string Text
        {
            get { return _text; }
        }

        public override bool Equals(object obj)
        {
            BindableComboBoxItem other = obj as BindableComboBoxItem;
            if (other == null)
            {
                return false;
            }

            return object.Equals(_value, other._value) && _text == other._text;
        }

        public override int GetHashCode()
        {
            return (_value == null ? 0 : _value.GetHashCode()) ^ (_text == null ? 0 : _text.GetHashCode());
        }

        /// <summary>
        /// The combo box shows this text.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
    }
}
