/*
 * Wizard that links a person to the dogs they own, built on the generic dog child-list wizard. Its
 * overrides point the base class at the person's OwnedDogs relationship and at each dog's Owners
 * relationship as the reverse side. They also supply the first step, the title and filter for the
 * step that picks a dog, and a separate wizard for selecting a new owned dog. The constructor
 * hands the person, the dogs that must stay, and any other exclusions straight to the base class.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System;
using System.Globalization;
using Entity = DalmeTia.KennelKeeper.DataModel.Person;
using ChildEntity = DalmeTia.KennelKeeper.DataModel.Dog;
using Step = DalmeTia.KennelKeeper.BusinessLogic.OwnedDogChildListWizardStep;
using SelectNewChildWizard = DalmeTia.KennelKeeper.BusinessLogic.SelectOwnedDogWizard;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Represents a wizard that allows users to pick associate dogs with a person.
    /// </summary>
    public sealed class OwnedDogChildListWizard : DogChildListWizard<Entity>
	{
        #region Constructors

		public OwnedDogChildListWizard(Entity entity, ChildEntity[] unremovableChildren, params ChildEntity[] otherExclusions)
			: base(entity, unremovableChildren, otherExclusions)
        {
        }
        #endregion

        #region Outline Implementation
        public override string OutlineText
        {
            get { return "Owned Dogs"; }
        }
        #endregion

        #region ChildListWizard Implementation

        protected override MultiRelationship<Entity, ChildEntity> Children
        {
            get { return this.Entity.OwnedDogs; }
        }

        public override IWizardStep GetFirstStep()
        {
            // The first step receives only the person and the unremovable dogs; the other
            // exclusions are applied later, in the choosing step's filter.
            return new Step(this.Entity, this.UnremovableChildren);
        }

        protected override IRelationship<ChildEntity, Entity> GetChildRelationshipType(ChildEntity child)
        {
            return child.Owners;
        }

        #endregion

        #region Methods

        protected override String ChooseStepTitle()
        {
			// Invariant culture keeps the format independent of the user's locale; the person's
			// display name is inserted after "by".
			return String.Format(CultureInfo.InvariantCulture, "Choose dog owned by {0}", Entity.DisplayName.Value );
        }

        public override Wizard GetNewWizard ()
		{
			// An empty array, not null, is passed as the second argument.
			return new SelectNewChildWizard(Entity, new ChildEntity [ 0 ]);
		}

		protected override ChooseChildDogWizardStep<Entity> CreateChooseChildDogWizardStep()
		{
			// The filter receives both the person and the other exclusions, so the list of dogs
			// offered can leave out what this wizard was told to exclude.
			return new ChooseChildDogWizardStep<Entity>(
				ChooseStepTitle(),
				new OwnedDogFilterSettings(this.Entity, this.OtherExclusions),
				ChooseFromListWizardStep.CreateChooseItemFromListTip("owned dog", true, true ) );
		}
		#endregion
	}
}
