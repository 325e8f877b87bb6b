using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// The filter fields shown above a ChooseFromListWizardBody's list. Not abstract, so the
	/// designer can create it.
	/// </summary>
	public class ListFilterBody : UserControl
	{
		public ListFilterBody()
		{
		}

		/// <summary>
		/// The panel that holds the filter fields; overridden by each filter body.
		/// </summary>
		public virtual FlowLayoutPanel FlowLayoutPanel
		{
			get { return null; }
		}

		/// <summary>
		/// Height needed to show every filter field of the panel when the filter is expanded.
		/// </summary>
		public int SuggestedHeight
		{
			get
			{
				FlowLayoutPanel panel = FlowLayoutPanel;
				if (panel == null)
				{
					return Height;
				}
				return panel.GetPreferredSize(new Size(panel.Width, 0)).Height + Padding.Vertical;
			}
		}
	}
}
