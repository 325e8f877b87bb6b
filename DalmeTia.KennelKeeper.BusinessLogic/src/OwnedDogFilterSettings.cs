using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dogs a person can be made owner of: those the person does not own yet.
	/// </summary>
	public class OwnedDogFilterSettings : ChildRelationshipDogFilterSettings<Person>
	{
		public OwnedDogFilterSettings(Person owner, params Dog[] otherExclusions)
			: base(owner, otherExclusions)
		{
		}

		protected override MultiRelationship<Person, Dog> GetChildren(Person parent)
		{
			return parent.OwnedDogs;
		}
	}
}
