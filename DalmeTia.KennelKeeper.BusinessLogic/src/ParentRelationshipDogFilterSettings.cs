using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Dogs that can be a dog's sire (males) or dam (females), born before it; never the dog
	/// itself or one of the other exclusions.
	/// </summary>
	public class ParentRelationshipDogFilterSettings : DogFilterSettings
	{
		private readonly Dog _dog;
		private readonly Dog[] _otherExclusions;

		public ParentRelationshipDogFilterSettings(Dog dog, ParentType parentType, params Dog[] otherExclusions)
			: base(parentType == ParentType.Sire ? Dog.DogGender.Male : Dog.DogGender.Female, dog.DateOfBirth.Value)
		{
			_dog = dog;
			_otherExclusions = otherExclusions;
		}

		public override bool ValueMatchesFilter(Dog value)
		{
			if (value.Equals(_dog) || Array.IndexOf(_otherExclusions, value) >= 0)
			{
				return false;
			}
			return base.ValueMatchesFilter(value);
		}
	}
}
