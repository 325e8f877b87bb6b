namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a group box: the bound visibility, which may be null.
    /// </summary>
    public class BindableGroupBoxSettings
    {
        private IBindableField<bool> _visible;

        public BindableGroupBoxSettings(IBindableField<bool> visible)
        {
            _visible = visible;
        }

        public IBindableField<bool> Visible
        {
            get { return _visible; }
        }
    }
}
