/*
 * A SplitContainer subclass that adds no members of its own.
 */
using System.Windows.Forms;
namespace DalmeTia.KennelKeeper.Client {
    public class EnhancedSplitContainer : SplitContainer {
    }
}
