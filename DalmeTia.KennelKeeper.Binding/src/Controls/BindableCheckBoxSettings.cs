namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a check box: the field that holds its checked state.
    /// </summary>
    public class BindableCheckBoxSettings
    {
        private IBindableField<bool> _checked;

        public BindableCheckBoxSettings(IBindableField<bool> isChecked)
        {
            _checked = isChecked;
        }

        public IBindableField<bool> Checked
        {
            get
            {
                return _checked;
            }
        }
    }
}
