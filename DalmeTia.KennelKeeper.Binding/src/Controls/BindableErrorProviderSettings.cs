namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for an error provider: the bound error text, where an empty text shows no
    /// error.
    /// </summary>
    public class BindableErrorProviderSettings
    {
        private IBindableField<string> _error;

        public BindableErrorProviderSettings(IBindableField<string> error)
        {
            _error = error;
        }

        public IBindableField<string> Error
        {
            get { return _error; }
        }
    }
}
