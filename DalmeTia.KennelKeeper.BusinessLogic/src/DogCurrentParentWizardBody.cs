/*
 * Wizard page with a read-only parent text box at the top, and change and deselect dog link labels
 * docked at the bottom.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public partial class DogCurrentParentWizardBody : WizardBody
	{
		public DogCurrentParentWizardBody()
		{
			InitializeComponent();
		}
	}
}
