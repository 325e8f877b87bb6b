namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// A selection in the HTML editor: the bookmark that restores the range (see
    /// HtmlUtilities.ReplaceHtml) and the selected text.
    /// </summary>
    public class HtmlSelection
    {
        private string _bookmark;

        private string _text;

        public HtmlSelection(string bookmark, string text)
        {
            _bookmark = bookmark;
            _text = text;
        }

        public string Bookmark
        {
            get { return _bookmark; }
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
