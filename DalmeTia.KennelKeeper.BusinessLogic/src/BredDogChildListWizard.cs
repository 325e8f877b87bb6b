/*
 * Edits the dogs a person bred: the wizard reads and writes the person's BredDogs, and each dog's
 * Breeders is named as the other side of that link. GetFirstStep builds the list step.
 * CreateChooseChildDogWizardStep builds the step for picking another dog, filtered through
 * BredDogFilterSettings. GetNewWizard builds a SelectBredDogWizard for the same person.
 */
using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Child list wizard that edits the dogs a person bred.
    /// </summary>
    public sealed class BredDogChildListWizard : DogChildListWizard<Person>
    {
        /// <summary>
        /// params lets callers leave out otherExclusions; they then get an empty array. Both arrays
        /// go to the base, which exposes them below as UnremovableChildren and OtherExclusions.
        /// </summary>
        public BredDogChildListWizard(Person entity, Dog[] unremovableChildren, params Dog[] otherExclusions)
            : base(entity, unremovableChildren, otherExclusions)
        {
        }

        public override string OutlineText
        {
            get { return "Bred Dogs"; }
        }

        protected override MultiRelationship<Person, Dog> Children
        {
            get { return Entity.BredDogs; }
        }

        public override IWizardStep GetFirstStep()
        {
            // Only UnremovableChildren reaches the list step; OtherExclusions is used only by the
            // choose filter.
            return new BredDogChildListWizardStep(Entity, UnremovableChildren);
        }

        protected override IRelationship<Dog, Person> GetChildRelationshipType(Dog child)
        {
            return child.Breeders;
        }

        protected override string ChooseStepTitle()
        {
            return String.Format(CultureInfo.InvariantCulture, "Choose dog bred by {0}", Entity.DisplayName.Value);
        }

        public override Wizard GetNewWizard()
        {
            // An empty Dog array is passed, so the new wizard gets no exclusions from this one.
            return new SelectBredDogWizard(Entity, new Dog[0]);
        }

        protected override ChooseChildDogWizardStep<Person> CreateChooseChildDogWizardStep()
        {
            // The filter gets OtherExclusions, so the chooser hides those dogs as well as the ones
            // the filter itself rejects.
            return new ChooseChildDogWizardStep<Person>(
                ChooseStepTitle(),
                new BredDogFilterSettings(Entity, OtherExclusions),
                ChooseFromListWizardStep.CreateChooseItemFromListTip("bred dog", false, true));
        }
    }
}
