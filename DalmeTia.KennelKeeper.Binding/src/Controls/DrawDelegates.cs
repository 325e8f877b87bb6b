/*
 * Callback that draws an item from its event data and a base font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public delegate void DrawItem(DrawItemEventArgs e, Font baseFont);
}
