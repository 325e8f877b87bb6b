/*
 * Callback that measures an item from its event data and a base font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public delegate void MeasureItem(MeasureItemEventArgs e, Font baseFont);
}
