/*
 * Keeps the category chosen in its single step in a bindable field that the step writes to.
 * Clicking Next builds a DeleteCategoryWizard from that field's current value, and that wizard
 * takes this one's place. So the chooser has no confirm step and deletes nothing itself.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Chooses a dog category, then hands over to the wizard that confirms and deletes it.
    /// </summary>
    public sealed class DeleteDogCategoryWizard : LeafWizard
    {
        /// <summary>
        /// Starts out null. The choose step sets it, and it is read only when the replacement
        /// wizard is built.
        /// </summary>
        private BindableField<DogCategory> _selectedDogCategory;
        private BindableField<bool> _isValid;

        public DeleteDogCategoryWizard()
        {
            _selectedDogCategory = new BindableField<DogCategory>(null);
        }

        public override IWizardStep GetFirstStep()
        {
            return new ChooseDogCategoryToDeleteWizardStep("Choose the dog category to delete",
                _selectedDogCategory,
                ChooseFromListWizardStep.CreateChooseItemFromListTip("dog category to delete", false, true));
        }

        public override string OutlineText
        {
            get { return "Delete a dog category"; }
        }

        public override bool HasNextStep
        {
            get { return true; }
        }

        public override NextClickedResult NextClicked()
        {
            return NextClickedResult.ReplacementWizard;
        }

        /// <summary>
        /// Runs after NextClicked returns ReplacementWizard, so the selection is read at that
        /// moment rather than when the step is created.
        /// </summary>
        public override Wizard GetReplacementWizard()
        {
            return new DeleteCategoryWizard(_selectedDogCategory.Value);
        }

        /// <summary>
        /// The chooser itself never finishes; the deletion is confirmed in the replacement wizard.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new BindableField<bool>(false);
                }
                return _isValid;
            }
        }
    }
}
