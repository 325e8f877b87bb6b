using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the dogs a person owns; adding or removing one changes the dog's Owners as well.
    /// </summary>
    public sealed class OwnedDogChildListWizardStep : DogChildListWizardStep<Person>
    {
        public OwnedDogChildListWizardStep(Person entity, params Dog[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            get { return String.Format(CultureInfo.InvariantCulture, "Enter dogs owned by {0}", Entity.DisplayName.Value); }
        }

        protected override MultiRelationship<Person, Dog> Children
        {
            get { return Entity.OwnedDogs; }
        }

        protected override IRelationship<Dog, Person> GetChildRelationshipType(Dog child)
        {
            return child.Owners;
        }
    }
}
