namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for an HTML editor: the bound HTML of the edited body.
    /// </summary>
    public class BindableHtmlEditorSettings
    {
        private IBindableField<string> _html;

        public BindableHtmlEditorSettings(IBindableField<string> html)
        {
            _html = html;
        }

        public IBindableField<string> Html
        {
            get { return _html; }
        }
    }
}
