using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Dogs a person can be made breeder of: those the person has not bred yet.
    /// </summary>
    public class BredDogFilterSettings : ChildRelationshipDogFilterSettings<Person>
    {
        public BredDogFilterSettings(Person breeder, params Dog[] otherExclusions)
            : base(breeder, otherExclusions)
        {
        }

        protected override MultiRelationship<Person, Dog> GetChildren(Person parent)
        {
            return parent.BredDogs;
        }
    }
}
