using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard for a dog's category; its add link creates a category for the dog.
    /// </summary>
    public sealed class DogDogCategoryWizard : EntityLeafWizard<Dog>
    {
        public DogDogCategoryWizard(Dog dog)
            : base(dog)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogDogCategoryWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Category"; }
        }

        /// <summary>
        /// Only the name and description are asked for; the dog is put in the new category when
        /// it completes.
        /// </summary>
        public override Wizard GetNewWizard()
        {
            return new AddDogCategoryWizard(false);
        }

        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            AddDogCategoryWizard addDogCategoryWizard = newWizard as AddDogCategoryWizard;
            if (addDogCategoryWizard != null)
            {
                Entity.Category.Relate(addDogCategoryWizard.DogCategory.Members);
            }
            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
