/*
 * Runs a single-step wizard over one dog category, whose only step is built from that category.
 * Pressing Finish deletes the entity and reports the wizard as completed.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class DeleteCategoryWizard : EntityLeafWizard<DogCategory>
	{
		public DeleteCategoryWizard(DogCategory category)
			: base(category)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new DeleteCategoryWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Delete a category";
			}
		}

		public override FinishClickedResult FinishClicked()
		{
			Entity.Delete();
			return FinishClickedResult.WizardCompleted;
		}
	}
}
