using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// People who can be made breeder of a dog: those not breeders of it yet.
	/// </summary>
	public class BreederFilterSettings : ChildRelationshipPersonFilterSettings<Dog>
	{
		public BreederFilterSettings(Dog dog, params Person[] otherExclusions)
			: base(dog, otherExclusions)
		{
		}

		protected override MultiRelationship<Dog, Person> GetChildren(Dog parent)
		{
			return parent.Breeders;
		}
	}
}
