using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dogs that can be a dog's sire (males) or dam (females), born before it; never the dog
	/// itself.
	/// </summary>
	public class ParentRelationshipDogFilterSettings : DogFilterSettings
	{
		private readonly Dog _dog;

		public ParentRelationshipDogFilterSettings(Dog dog, ParentType parentType)
			: base(parentType == ParentType.Sire ? Dog.DogGender.Male : Dog.DogGender.Female, dog.DateOfBirth.Value)
		{
			_dog = dog;
		}

		public override bool ValueMatchesFilter(Dog value)
		{
			if (value.Equals(_dog))
			{
				return false;
			}
			return base.ValueMatchesFilter(value);
		}
	}
}
