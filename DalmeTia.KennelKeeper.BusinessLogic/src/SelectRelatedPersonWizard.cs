/*
 * Runs a two-step flow for picking a person to relate to a parent entity. The first step asks
 * whether the person is already known. Choosing yes makes NextClicked request the next step, which
 * GetNextStep builds from the subclass's choose step. Choosing no hands over to the replacement
 * AddRelatedPersonWizard. Next on the choose step completes the wizard, and the caller then reads
 * SelectedPerson, which depends on that step still being active.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public abstract class SelectRelatedPersonWizard<TParent> :
    EntityLeafWizard<TParent>
    where TParent : Entity<TParent>, new()
  {
    private string _addChildPersonWizardStepTitle;
    private CalculatedBindableField<bool> _isValid;

    protected SelectRelatedPersonWizard(
      TParent parent,
      string addChildPersonWizardStepTitle) :
      base(parent)
    {
      _addChildPersonWizardStepTitle = addChildPersonWizardStepTitle;
    }

    protected abstract ChooseChildPersonWizardStep<TParent> CreateChooseChildPersonWizardStep();

    public override IWizardStep GetFirstStep()
    {
      return new AddChildPersonWizardStep(_addChildPersonWizardStepTitle);
    }

    /// <summary>
    /// Any option other than the two known ones is treated as a programming error.
    /// </summary>
    public override NextClickedResult NextClicked()
    {
      IWizardStep activeStep = ActiveStep;
      AddChildPersonWizardStep addChildPersonWizardStep = activeStep as AddChildPersonWizardStep;
      if (addChildPersonWizardStep != null)
      {
        if (addChildPersonWizardStep.SelectedOption == addChildPersonWizardStep.ChoosePersonAlreadyInKennelKeeperOption)
        {
          return NextClickedResult.NextStep;
        }
        else if (addChildPersonWizardStep.SelectedOption == addChildPersonWizardStep.EnterPersonNotAlreadyInKennelKeeperOption)
        {
          return NextClickedResult.ReplacementWizard;
        }
        else
        {
          throw new InvalidOperationException("Unexpected option");
        }
      }

      return NextClickedResult.WizardCompleted;
    }

    /// <summary>
    /// Only valid right after the question step with the existing-person option; every other call
    /// throws.
    /// </summary>
    public override IWizardStep GetNextStep()
    {
      IWizardStep activeStep = ActiveStep;
      AddChildPersonWizardStep addChildPersonWizardStep = activeStep as AddChildPersonWizardStep;
      if (addChildPersonWizardStep != null && addChildPersonWizardStep.SelectedOption == addChildPersonWizardStep.ChoosePersonAlreadyInKennelKeeperOption)
      {
        return CreateChooseChildPersonWizardStep();
      }
      else
      {
        throw new InvalidOperationException("No next step available");
      }
    }

    public override Wizard GetReplacementWizard()
    {
      return new AddRelatedPersonWizard();
    }

    public override BindableField<bool> IsValid
    {
      get
      {
        if (_isValid == null)
        {
          _isValid = new CalculatedBindableField<bool>(
            () =>
              {
                // On the choose step, validity is that step's own, on the question step it is
                // false, and on any other step it is true. The value depends on the wizard
                // controller and its ActiveStepIsValidChanged notice, so it is recomputed as steps
                // change.
                return Steps.Count > 0 &&
                  (
                    ActiveStep is ChooseChildPersonWizardStep<TParent>
                    ? ActiveStep.IsValid.Value
                    : (!(ActiveStep is AddChildPersonWizardStep) && !(ActiveStep is ChooseChildPersonWizardStep<TParent>))
                  );
              },
            ApplicationController.WizardController, ApplicationController.WizardController.ActiveStepIsValidChanged);
        }

        return _isValid;
      }
    }

    public Person SelectedPerson
    {
      get
      {
        // Returns null when the choose step is not active, for example when the new-person path
        // was taken.
        ChooseChildPersonWizardStep<TParent> chooseChildPersonWizardStep = ActiveStep as ChooseChildPersonWizardStep<TParent>;
        if (chooseChildPersonWizardStep == null)
        {
          return null;
        }

        return chooseChildPersonWizardStep.SelectedPerson.Value;
      }
    }
  }
}
