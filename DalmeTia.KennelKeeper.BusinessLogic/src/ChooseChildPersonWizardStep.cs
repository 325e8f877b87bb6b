using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Choose step of the select-related-person wizards for a parent of type TParent; the filter
	/// settings decide which persons the parent may take.
	/// </summary>
	public class ChooseChildPersonWizardStep<TParent> : ChoosePersonWizardStep
		where TParent : Entity<TParent>, new()
	{
		public ChooseChildPersonWizardStep(string title, PersonFilterSettings filterSettings, params Tip[] tips)
			: base(title, filterSettings, tips)
		{
		}
	}
}
