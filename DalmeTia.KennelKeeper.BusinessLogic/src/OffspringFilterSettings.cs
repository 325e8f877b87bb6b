using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dogs that can be added as offspring: not the dog itself and not already its offspring.
	/// </summary>
	public class OffspringFilterSettings : ChildRelationshipDogFilterSettings<Dog>
	{
		public OffspringFilterSettings(Dog parent, params Dog[] otherExclusions)
			: base(parent, otherExclusions)
		{
		}

		public override bool ValueMatchesFilter(Dog value)
		{
			if (value.Equals(Parent))
			{
				return false;
			}
			return base.ValueMatchesFilter(value);
		}

		protected override MultiRelationship<Dog, Dog> GetChildren(Dog parent)
		{
			return parent.Offspring;
		}
	}
}
