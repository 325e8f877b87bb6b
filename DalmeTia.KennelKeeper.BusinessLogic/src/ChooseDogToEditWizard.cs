/*
 * Offers a one-step choice of the dog to edit and then hands control to another wizard instead of
 * continuing itself. NextClicked records that Next was pressed and asks for a replacement.
 * GetReplacementWizard then builds an edit wizard for the chosen dog, or an add-dog wizard when
 * Next was not recorded. When the replacement wizard completes, this wizard returns to its first
 * step.
 */
using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class ChooseDogToEditWizard : LeafWizard
    {
        /// <summary>
        /// The choose step writes the selection into this field, and the edit wizard is built from
        /// its value.
        /// </summary>
        private BindableField< Dog >            _selectedDog;
        private BindableField< bool >           _isValid;
        /// <summary>
        /// Set only by NextClicked and never cleared in this class, so once Next has been pressed
        /// every later replacement is an edit wizard.
        /// </summary>
        private bool			        _nextClicked;
        
        public ChooseDogToEditWizard()
        {
            _selectedDog = new BindableField< Dog >( null );
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new ChooseDogWizardStep( "Choose the dog to edit", _selectedDog, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip( "dog to edit", false, true ) } );
        }
        
        public override string OutlineText
        {
            get
            {
                return "Edit a dog";
            }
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
			if ( _nextClicked )
				return new EditDogWizard ( _selectedDog.Value );
			else
				return new AddDogWizard();
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                if ( _isValid == null )
                    _isValid = new BindableField< bool >( false );
                    
                return _isValid;
            }
        }
        
        public override NewWizardCompletedResult OnNewWizardCompleted ( IWizard newWizard )
        {
            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
