using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Choose step of the select-related-picture wizards for a parent of type TParent; the filter
	/// settings decide which pictures the parent may take.
	/// </summary>
	public class ChooseChildPictureWizardStep<TParent> : ChoosePictureWizardStep
		where TParent : Entity<TParent>, new()
	{
		public ChooseChildPictureWizardStep(string title, PictureFilterSettings filterSettings, params Tip[] tips)
			: base(title, filterSettings, tips)
		{
		}
	}
}
