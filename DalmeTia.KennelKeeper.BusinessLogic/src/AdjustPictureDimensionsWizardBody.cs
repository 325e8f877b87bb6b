/*
 * Wizard page with a "Maintain Aspect Ratio" checkbox and height and width integer pickers in a
 * scrolling flow panel.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public partial class AdjustPictureDimensionsWizardBody : WizardBody
	{
		public AdjustPictureDimensionsWizardBody()
		{
			InitializeComponent();
		}
	}
}
