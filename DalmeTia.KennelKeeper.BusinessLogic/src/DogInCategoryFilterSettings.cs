using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dogs that can be added to a category: those not yet in it.
	/// </summary>
	public class DogInCategoryFilterSettings : ChildRelationshipDogFilterSettings<DogCategory>
	{
		public DogInCategoryFilterSettings(DogCategory category, params Dog[] otherExclusions)
			: base(category, otherExclusions)
		{
		}

		protected override MultiRelationship<DogCategory, Dog> GetChildren(DogCategory parent)
		{
			return parent.Members;
		}
	}
}
