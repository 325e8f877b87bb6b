using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Event data carrying the editor's selection at the time of the event.
    /// </summary>
    public class HtmlSelectionEventArgs : EventArgs
    {
        private HtmlSelection _htmlSelection;

        public HtmlSelectionEventArgs(HtmlSelection htmlSelection)
        {
            _htmlSelection = htmlSelection;
        }

        public HtmlSelection HtmlSelection
        {
            get
            {
                return _htmlSelection;
            }
        }
    }
}
