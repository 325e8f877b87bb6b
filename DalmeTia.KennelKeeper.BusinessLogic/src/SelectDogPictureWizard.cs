using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Asks whether the dog's picture is already in Kennel Keeper, then lists the pictures not yet
    /// linked to the dog or swaps in the add-picture wizard.
    /// </summary>
    public sealed class SelectDogPictureWizard : SelectRelatedPictureWizard<Dog>
    {
        private Picture[] _otherExclusions;

        public SelectDogPictureWizard(Dog parent, params Picture[] otherExclusions)
            : base(parent)
        {
            _otherExclusions = otherExclusions;
        }

        public override string OutlineText
        {
            get { return "Add a picture"; }
        }

        protected override ChooseChildPictureWizardStep<Dog> CreateChooseChildPictureWizardStep()
        {
            return new ChooseChildPictureWizardStep<Dog>(
                "Choose a picture of this dog",
                new DogPictureFilterSettings(Entity, _otherExclusions),
                new Tip[] {
                    ChooseFromListWizardStep.CreateChooseItemFromListTip(
                        "picture",
                        false,
                        false,
                        View.LargeIcon)
                });
        }

        public override Wizard GetReplacementWizard()
        {
            return new AddRelatedPictureWizard();
        }
    }
}
