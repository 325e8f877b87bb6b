using System;
using System.Globalization;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DataModel = DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// A specialised SelectRelatedDogWizard used to select or create a dam
    /// for a specified dog.
    /// </summary>
    public class SelectDamWizard : SelectRelatedDogWizard<DataModel.Dog>
    {
        /// <summary>
        /// Stored from the params array. When no extra dogs are passed it is empty, not null.
        /// </summary>
        Dog[] _otherExclusions;

        /// <summary>
        /// Creates a SelectDamWizard through which a user can select or create
        /// a dam for a specified existing dog.
        /// </summary>
        /// <param name="parent">The specified dog.</param>
        /// <param name="otherExclusions">Other dogs to leave out of the dam choice.</param>
        public SelectDamWizard(Dog parent, params Dog[] otherExclusions)
            : base(parent, "Is the dam already in Kennel Keeper?")
        { 
            _otherExclusions = otherExclusions;
        }

        /// <summary>
        /// Gets the outline text for the top-level folder entry pertaining to this wizard.
        /// </summary>
        /// <value>The outline text for the top-level folder entry pertaining to this wizard.</value>
        public override string OutlineText
        {
            get { return "Select the dam"; }
        }

        /// <summary>
        /// Gets the title of the ChooseChildDogWizardStep to be created for the wizard.
        /// </summary>
        /// <returns>The title of the ChooseChildDogWizardStep to be created for the wizard.</returns>
        protected string ChooseStepTitle()
        {
            // InvariantCulture keeps the formatting independent of the user's locale; only the
            // dog's display name varies.
            return String.Format(
                CultureInfo.InvariantCulture,
                "Choose dam of {0}",
                Entity.GetDisplayName()
            );
        }

        /// <summary>
        /// Creates and returns the ChooseChildDogWizardStep to be displayed to the user.
        /// </summary>
        /// <returns>The ChooseChildDogWizardStep to be displayed to the user.</returns>
        protected override ChooseChildDogWizardStep<DataModel.Dog> CreateChooseChildDogWizardStep()
        {
            // The filter limits choices to dogs that can stand as dam of this dog. The tip text
            // refers to a dam.
            return new ChooseChildDogWizardStep<DataModel.Dog>(
                ChooseStepTitle(),
                new ParentRelationshipDogFilterSettings(Entity, ParentType.Dam, _otherExclusions),
                new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("dam", false, true) }
            );
        }

        /// <summary>
        /// Returns a replacement wizard for the wizard to be used to add a dam.
        /// </summary>
        /// <returns>The replacement wizard for the wizard to be used to add a dam.</returns>
        public override Wizard GetReplacementWizard()
        {
            // The replacement wizard for adding a new dog is fixed to female, matching the dam
            // role.
            return new AddRelatedDogWizard(DataModel.Dog.DogGender.Female, "Add a dam", false);
        }
    }
}
