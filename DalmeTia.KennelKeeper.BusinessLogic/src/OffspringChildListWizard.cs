/*
 * Child-list wizard for a dog's offspring. It supplies the Offspring relationship, the title and
 * first step, and a choose step filtered by OffspringFilterSettings. Which side of each child's
 * parentage is set depends on the parent's gender.
 */
using DalmeTia.KennelKeeper.DataModel;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class OffspringChildListWizard : DogChildListWizard<Dog>
	{
		public OffspringChildListWizard(Dog entity, Dog[] unremovableChildren, params Dog[] otherExclusions)
			: base(entity, unremovableChildren, otherExclusions)
		{
		}

		public override string OutlineText
		{
			get { return "Offspring"; }
		}

		protected override MultiRelationship<Dog, Dog> Children
		{
			get { return Entity.Offspring; }
		}

		public override IWizardStep GetFirstStep()
		{
			return new OffspringChildListWizardStep(Entity, UnremovableChildren);
		}

		protected override IRelationship<Dog, Dog> GetChildRelationshipType(Dog child)
		{
            // A male parent is recorded as the child's Sire. Any other Gender value, not only
            // female, falls through to Dam.
            if (Entity.Gender.Value == Dog.DogGender.Male)
			{
				return child.Sire;
			}
			else
			{
				return child.Dam;
			}
		}

		protected override string ChooseStepTitle()
		{
			return string.Format(CultureInfo.InvariantCulture, "Choose offspring of {0}", Entity.GetDisplayName());
		}

		public override Wizard GetNewWizard()
		{
			// The new wizard starts with an empty exclusion array.
			return new SelectOffspringWizard(Entity, new Dog[0]);
		}

		protected override ChooseChildDogWizardStep<Dog> CreateChooseChildDogWizardStep()
		{
			return new ChooseChildDogWizardStep<Dog>(
				ChooseStepTitle(),
				new OffspringFilterSettings(Entity, OtherExclusions),
				new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("offspring", true, true) }
			);
		}
	}
}
