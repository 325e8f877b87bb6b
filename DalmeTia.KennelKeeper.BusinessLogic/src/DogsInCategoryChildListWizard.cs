/*
 * Lists the dogs in a category and lets more be added through a sub-wizard. GetNewWizard opens
 * SelectDogInCategoryWizard, and when that wizard or an AddRelatedDogWizard completes, the dog it
 * yields is related to the category's Members.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Lists all the dogs in a category and allows them to be added and removed.
	/// </summary>
	public sealed class DogsInCategoryChildListWizard : EntityLeafWizard<DogCategory>
	{
		public DogsInCategoryChildListWizard(DogCategory entity)
			: base(entity)
		{
		}

		public override string OutlineText
		{
			get { return "Dogs in Category"; }
		}

		public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
		{
			AddRelatedDogWizard addRelatedDogWizard = newWizard as AddRelatedDogWizard;

			if (addRelatedDogWizard != null)
			{
				// Links the new dog's Category relation to this category's member list.
				addRelatedDogWizard.Dog.Category.Relate(Entity.Members);
			}

			SelectDogInCategoryWizard selectDogInCategoryWizard = newWizard as SelectDogInCategoryWizard;

			if (selectDogInCategoryWizard != null)
			{
				selectDogInCategoryWizard.SelectedDog.Category.Relate(Entity.Members);
			}

			// Every completed sub-wizard returns to the first step, whatever its type.
			return NewWizardCompletedResult.GoToFirstStep;
		}

		public override IWizardStep GetFirstStep()
		{
			// Starts with an empty array of extra dogs.
			return new DogsInCategoryChildListWizardStep(Entity, new Dog[] { });
		}

		public override Wizard GetNewWizard()
		{
			return new SelectDogInCategoryWizard(Entity);
		}
	}
}
