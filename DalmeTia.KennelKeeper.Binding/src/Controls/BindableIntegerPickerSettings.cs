namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for an integer picker: the bound value.
    /// </summary>
    public class BindableIntegerPickerSettings
    {
        private IBindableField<int> _value;

        public BindableIntegerPickerSettings(IBindableField<int> value)
        {
            _value = value;
        }

        public IBindableField<int> Value
        {
            get { return _value; }
        }
    }
}
