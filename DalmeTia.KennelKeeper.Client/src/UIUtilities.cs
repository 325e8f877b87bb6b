using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    static class UIUtilities
    {
        internal static void DisposeAndClearControls(Control.ControlCollection controls)
        {
            // Each control is disposed before the collection is emptied, so cleared controls do
            // not keep their resources.
            // A disposed control leaves the collection at once, so a copy is walked.
            Control[] items = new Control[controls.Count];
            controls.CopyTo(items, 0);
            foreach (Control item in items)
            {
                item.Dispose();
            }

            controls.Clear();
        }
    }
}
