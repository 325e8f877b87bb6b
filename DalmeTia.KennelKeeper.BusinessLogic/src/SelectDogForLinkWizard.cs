/*
 * Configures the generic related-dog selection wizard to link a dog to a parent of any entity
 * type. It supplies the question text, the outline text, a step for choosing the dog from a list,
 * and a replacement wizard for adding a new dog.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
    
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class SelectDogForLinkWizard<TParent> : SelectRelatedDogWizard<TParent>
        where TParent : Entity<TParent>, new()
    {
        public SelectDogForLinkWizard(TParent parent)
            : base(parent, "Is the dog to link to already in Kennel Keeper?")
        {
        }

        public override string OutlineText => "Select the dog to link to";

        protected override ChooseChildDogWizardStep<TParent> CreateChooseChildDogWizardStep()
        {
            return new ChooseChildDogWizardStep<TParent>(
                "Choose the dog to link to",
                new DogFilterSettings(),
                new[] {ChooseFromListWizardStep.CreateChooseItemFromListTip("sire", false, true)}
                );
        }

        public override Wizard GetReplacementWizard()
        {
            // Passes null and false, whereas the category wizard passes true as the last argument.
            return new AddRelatedDogWizard(null,"Add a dog", false);
        }
    }
}
