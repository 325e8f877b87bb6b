using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the dogs a person bred; adding or removing one changes the dog's Breeders as well.
    /// </summary>
    public sealed class BredDogChildListWizardStep : DogChildListWizardStep<Person>
    {
        public BredDogChildListWizardStep(Person entity, params Dog[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            get { return String.Format(CultureInfo.InvariantCulture, "Enter dogs bred by {0}", Entity.DisplayName.Value); }
        }

        protected override MultiRelationship<Person, Dog> Children
        {
            get { return Entity.BredDogs; }
        }

        protected override IRelationship<Dog, Person> GetChildRelationshipType(Dog child)
        {
            return child.Breeders;
        }
    }
}
