namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// A list view column header.
    /// </summary>
    public class BindableListViewColumn
    {
        private string _text;

        public BindableListViewColumn(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
