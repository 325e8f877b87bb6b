/*
 * Runs a two-step deletion of a person: a list step picks the person, then a confirmation step
 * shows the choice. Both steps share _selectedPerson, which the list step fills and which
 * GetNextStep and the delete path read. Next on the list step moves to confirmation. Next or
 * Finish on the confirmation step calls Delete on the person and completes the wizard.
 */
using System.Windows.Forms;

using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class DeletePersonWizard : LeafWizard
    {
        private BindableField< Person >         _selectedPerson;
        private BindableField< bool >           _isValid;
        
        public DeletePersonWizard()
        {
            _selectedPerson = new BindableField< Person >( null );
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new ChoosePersonToDeleteWizardStep( /* title */ "Choose the person to delete", _selectedPerson, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip( "person to delete", false, true ) } );
        }

        public override string OutlineText
        {
            get
            {
                return "Delete a person";
            }
        }
        
        /// <summary>
        /// True only while the list step is active, so the confirmation step is the last one.
        /// </summary>
        public override bool HasNextStep
        {
            get
            {
                IWizardStep activeStep = ActiveStep;
                
                ChoosePersonToDeleteWizardStep choosePersonToDeleteStep = activeStep as ChoosePersonToDeleteWizardStep;
                if ( choosePersonToDeleteStep != null )
                    return true;
                    
                return false;
            }
        }
        
        /// <summary>
        /// Any step other than the list step is treated as confirmation here, so Next there deletes
        /// without checking the step type.
        /// </summary>
        public override NextClickedResult NextClicked()
        {
            IWizardStep activeStep = ActiveStep;
            
            ChoosePersonToDeleteWizardStep choosePersonToDeleteStep = activeStep as ChoosePersonToDeleteWizardStep;
            if ( choosePersonToDeleteStep != null )
                return NextClickedResult.NextStep;
            
            DeletePerson( _selectedPerson.Value );
            
            return NextClickedResult.WizardCompleted;
        }
        
        /// <summary>
        /// Finish deletes only from the confirmation step; Finish on the list step still completes
        /// the wizard and leaves the person untouched.
        /// </summary>
        public override FinishClickedResult FinishClicked()
        {
            IWizardStep activeStep = ActiveStep;
            
            ConfirmDeletionWizardStep< Person > deletionConfirmationStep = activeStep as ConfirmDeletionWizardStep< Person >;
            if ( deletionConfirmationStep != null )
                DeletePerson( _selectedPerson.Value );
            
            return FinishClickedResult.WizardCompleted;
        }
        
        /// <summary>
        /// Needs a selected person: if _selectedPerson.Value is null, reading DisplayName throws a
        /// NullReferenceException.
        /// </summary>
        public override IWizardStep GetNextStep()
        {
            return new ConfirmDeletionWizardStep< Person >( _selectedPerson.Value, _selectedPerson.Value.DisplayName, "person" );
        }
        
        public override BindableField<bool> IsValid
        {
            get
            {
                // Recalculated whenever the wizard controller signals a change, and true only once
                // the confirmation step is active. The Steps.Count check keeps ActiveStep from
                // being read while no step exists.
                if ( _isValid == null )
                    _isValid = new CalculatedBindableField< bool >
                                   (
                                       delegate()
                                       {
                                           return Steps.Count > 0 && ActiveStep is ConfirmDeletionWizardStep< Person >;
                                       },
                                       ApplicationController.WizardController
                                    );
                    
                return _isValid;
            }
        }
        
        private static void DeletePerson( Person person )
        {
            person.Delete();
        }
    }
}
