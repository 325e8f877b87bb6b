using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// People who can be made owner of a dog: those not owning it yet.
	/// </summary>
	public class OwnerFilterSettings : ChildRelationshipPersonFilterSettings<Dog>
	{
		public OwnerFilterSettings(Dog dog, params Person[] otherExclusions)
			: base(dog, otherExclusions)
		{
		}

		protected override MultiRelationship<Dog, Person> GetChildren(Dog parent)
		{
			return parent.Owners;
		}
	}
}
