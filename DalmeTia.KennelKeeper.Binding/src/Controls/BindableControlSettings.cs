namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Settings shared by bindable controls: an optional tool tip title and text, either of which
    /// may stay null.
    /// </summary>
    public class BindableControlSettings
    {
        private IBindableField<string> _toolTipTitle;

        private IBindableField<string> _toolTipText;

        public IBindableField<string> ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { _toolTipTitle = value; }
        }

        public IBindableField<string> ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; }
        }
    }
}
