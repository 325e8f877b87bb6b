/*
 * Drives a choice between picking an existing picture and entering a new one, for pictures related
 * to a parent entity. The first step asks which the user wants. Choosing an existing picture leads
 * to a choose step built by the subclass, while entering a new one hands over to a replacement
 * wizard. Next on the choose step completes the wizard, and SelectedPicture reads the picture held
 * by that step while it is active.
 */
using System;

using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public abstract class SelectRelatedPictureWizard< TParent > : EntityLeafWizard< TParent >
        where TParent : Entity< TParent >, new()
    {
        private CalculatedBindableField<bool>           _isValid;
        
        protected SelectRelatedPictureWizard( TParent parent )
            : base( parent )
        {
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new AddChildPictureWizardStep();
        }
        
        public override NextClickedResult NextClicked()
        {
            IWizardStep activeStep = ActiveStep;
            
            AddChildPictureWizardStep addChildPictureStep = activeStep as AddChildPictureWizardStep;
            if ( addChildPictureStep != null )
            {
                // Compares the selection with the step's own option members: the existing-picture
                // option leads to GetNextStep, and the new-picture option leads to
                // GetReplacementWizard.
                if ( addChildPictureStep.SelectedOption == addChildPictureStep.ChoosePictureAlreadyInKennelKeeperOption )
                    return NextClickedResult.NextStep;
                else if ( addChildPictureStep.SelectedOption == addChildPictureStep.EnterPictureNotAlreadyInKennelKeeperOption )
                    return NextClickedResult.ReplacementWizard;
                else
                    throw new InvalidOperationException( "Unexpected option" );
            }
                
            // Any step other than the first one, which in this flow is the choose step, finishes
            // the wizard.
            return NextClickedResult.WizardCompleted;
        }
        
        public override IWizardStep GetNextStep()
        {
            IWizardStep activeStep = ActiveStep;
            
            AddChildPictureWizardStep addChildPictureStep = activeStep as AddChildPictureWizardStep;
            // Only the first step with the existing-picture option has a next step; every other
            // case throws.
            if ( addChildPictureStep != null && addChildPictureStep.SelectedOption == addChildPictureStep.ChoosePictureAlreadyInKennelKeeperOption )
                return CreateChooseChildPictureWizardStep();
            
            throw new InvalidOperationException( "No next step available" );
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                // Recalculated on wizard-controller changes and also on ActiveStepIsValidChanged,
                // so it tracks the choose step's own validity while that step stays active.
                if ( _isValid == null )
                    _isValid = new CalculatedBindableField< bool >
                                   (
                                       delegate()
                                       {
                                           // With no steps the result is false. On the first step
                                           // it is false, on the choose step it is that step's
                                           // IsValid value, and on any other step it is true.
                                           return Steps.Count > 0
                                                      &&
                                                   (
                                                       ActiveStep is ChooseChildPictureWizardStep< TParent >
                                                           ?
                                                       ActiveStep.IsValid.Value
                                                           :
                                                       !(   ActiveStep is AddChildPictureWizardStep )
                                                           &&
                                                       !(   ActiveStep is ChooseChildPictureWizardStep< TParent > )
                                                   );
                                       },
                                       ApplicationController.WizardController,
                                       ApplicationController.WizardController.ActiveStepIsValidChanged
                                    );
                    
                return _isValid;
            }
        }
        
        public Picture SelectedPicture
        {
            get
            {
                // Null whenever the active step is not the choose step, including while the first
                // step is active.
                ChooseChildPictureWizardStep< TParent > chooseChildPictureWizardStep = ActiveStep as ChooseChildPictureWizardStep< TParent >;
                return chooseChildPictureWizardStep == null ? null : chooseChildPictureWizardStep.SelectedPicture.Value;
            }
        }
        
        /// <summary>
        /// Subclasses supply the choose step, deciding its title, filter and tips.
        /// </summary>
        protected abstract ChooseChildPictureWizardStep< TParent > CreateChooseChildPictureWizardStep();
    }
}
