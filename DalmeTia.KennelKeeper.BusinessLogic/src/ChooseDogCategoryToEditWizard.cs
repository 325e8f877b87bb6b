/*
 * Lets the user pick one dog category from a list step and then swaps itself for a wizard that
 * edits that category. The selected-category field is created once in the constructor and shared
 * with the step, so the step's selection is what GetReplacementWizard reads. The _nextClicked flag
 * decides which replacement is built: an edit wizard after Next, an add-category wizard otherwise.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// A wizard to choose a dog category to edit.
    /// </summary>
    public sealed class ChooseDogCategoryToEditWizard : LeafWizard
    {
        private BindableField<DogCategory> _selectedDogCategory;
        private BindableField<bool> _isValid;
        /// <summary>
        /// Set only by NextClicked and false until then, which steers GetReplacementWizard to the
        /// add-category wizard.
        /// </summary>
        private bool _nextClicked;

        public ChooseDogCategoryToEditWizard()
        {
            _selectedDogCategory = new BindableField<DogCategory>(null);
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new ChooseDogCategoryWizardStep("Choose the dog category to edit", 
                _selectedDogCategory,
                ChooseFromListWizardStep.CreateChooseItemFromListTip("dog category to edit", false, true));
        }

        public override string OutlineText
        {
            get { return "Edit a dog category"; }
        }

        public override bool HasNextStep
        {
            get
            {
                return true;
            }
        }
        
        public override NextClickedResult NextClicked()
        {
            _nextClicked = true;
            return NextClickedResult.ReplacementWizard;
        }

        public override Wizard GetReplacementWizard()
        {
            if(_nextClicked)
            {
            	return new EditDogCategoryWizard(_selectedDogCategory.Value);
            }
            else
            {
            	return new AddDogCategoryWizard(true);
            }
        }
        
        /// <summary>
        /// Created on first access with an initial value of false and then reused for later calls.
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
        
		public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
		{
			return NewWizardCompletedResult.GoToFirstStep;
		}
    }
}
