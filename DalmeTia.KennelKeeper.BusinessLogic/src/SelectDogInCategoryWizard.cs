/*
 * Specializes the related-dog selection wizard for a DogCategory parent. It supplies the question
 * text, the outline text, the choose-from-list step and a replacement wizard for adding a dog.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
    
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class SelectDogInCategoryWizard : SelectRelatedDogWizard<DogCategory>
    {
        public SelectDogInCategoryWizard(DogCategory parent) : base(parent,
            "Is the dog already in Kennel Keeper?")
        {
            
        }

        public override string OutlineText => "Add a dog to the category";

        /// <summary>
        /// Static, so it is reachable without an instance and gives one place to change the step
        /// title.
        /// </summary>
        protected static string ChooseStepTitle()
        {
            return "Choose dog to add to this category";
        }

        protected override ChooseChildDogWizardStep<DogCategory> CreateChooseChildDogWizardStep()
        {
            return new ChooseChildDogWizardStep<DogCategory>(
                ChooseStepTitle(),
                new DogInCategoryFilterSettings(Entity),
                new[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("dog to add to the category", false, true) }
                );
        }

        public override Wizard GetReplacementWizard()
        {
            // Differs from SelectDogForLinkWizard's replacement only in passing true as the last
            // argument.
            return new AddRelatedDogWizard(null, "Add a dog", true);
        }
    }
}
