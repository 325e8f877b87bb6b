/*
 * Wraps the website-update completion step in a single-step wizard that reports cancelling as not
 * allowed.
 */
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class UpdateWebsiteCompleteWizard : LeafWizard
	{
		public override string OutlineText
		{
			get { return "Update the website"; }
		}

		public override IWizardStep GetFirstStep()
		{
			return new UpdateWebsiteCompleteWizardStep();
		}

		public override bool AllowCancel
		{
			get
			{
				return false;
			}
		}
	}
}
