using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    static class UIUtilities
    {
        internal static void DisposeAndClearControls(Control.ControlCollection controls)
        {
            // Each control is disposed before the collection is emptied, so cleared controls do
            // not keep their resources.
            foreach (Control item in controls)
            {
                item.Dispose();
            }

            controls.Clear();
        }
    }
}
