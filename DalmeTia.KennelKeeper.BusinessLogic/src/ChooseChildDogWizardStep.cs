using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Choose step of the select-related-dog wizards for a parent of type TParent; the filter
	/// settings decide which dogs the parent may take.
	/// </summary>
	public class ChooseChildDogWizardStep<TParent> : ChooseDogWizardStep
		where TParent : Entity<TParent>, new()
	{
		public ChooseChildDogWizardStep(string title, DogFilterSettings filterSettings, params Tip[] tips)
			: base(title, filterSettings, tips)
		{
		}
	}
}
