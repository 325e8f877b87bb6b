/*
 * Two-step flow for attaching a dog to a parent entity. The first step asks whether the dog
 * already exists: choosing yes advances to a list step supplied by the subclass, and choosing to
 * enter a new dog switches to the replacement wizard. Finishing the list step completes the
 * wizard. Validity and SelectedDog both follow whichever step is active.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class SelectRelatedDogWizard<TParent> : EntityLeafWizard<TParent>
		where TParent : Entity<TParent>, new()
	{
		private string _addChildDogWizardStepTitle;
		private CalculatedBindableField<bool> _isValid;

		protected SelectRelatedDogWizard (TParent parent, string addChildDogWizardStepTitle)
			: base(parent)
		{
			_addChildDogWizardStepTitle = addChildDogWizardStepTitle;
		}

		protected abstract ChooseChildDogWizardStep<TParent> CreateChooseChildDogWizardStep();

		public override IWizardStep GetFirstStep()
		{
			return new AddChildDogWizardStep(_addChildDogWizardStepTitle);
		}

		public override NextClickedResult NextClicked()
		{
			IWizardStep activeStep = this.ActiveStep;
			AddChildDogWizardStep step = activeStep as AddChildDogWizardStep;
			if (step != null)
			{
				// Options are compared by reference, so only the step's own option instances
				// match.
				if (step.SelectedOption == step.ChooseDogAlreadyInKennelKeeperOption)
				{
					return NextClickedResult.NextStep;
				}
				else if (step.SelectedOption == step.EnterDogNotAlreadyInKennelKeeperOption)
				{
					return NextClickedResult.ReplacementWizard;
				}
				else
				{
					// Any other selection, including none, is treated as an error.
					throw new InvalidOperationException("Unexpected option");
				}
			}
			else
			{
				// Any step other than the first is the final list step, so pressing Next there
				// finishes.
				return NextClickedResult.WizardCompleted;
			}
		}

		public override IWizardStep GetNextStep ()
		{
			IWizardStep activeStep = this.ActiveStep;
			AddChildDogWizardStep step = activeStep as AddChildDogWizardStep;
			if (step != null && step.SelectedOption == step.ChooseDogAlreadyInKennelKeeperOption)
			{
				return CreateChooseChildDogWizardStep();
			}
			else
			{
				// Throws when called on the first step with another option selected, or on the
				// list step.
				throw new InvalidOperationException("No next step available");
			}
		}

		public override DalmeTia.KennelKeeper.Binding.BindableField<bool> IsValid
		{
			get
			{
				if (_isValid == null)
				{
					// Recalculated when the wizard controller signals that the active step's
					// validity changed.
					_isValid = new CalculatedBindableField<bool>(
						new GetCalculatedBindableFieldValue<bool>(
							delegate ()
							{
								if (this.Steps.Count == 0)
								{
									return false;
								}
								else if (this.ActiveStep is ChooseChildDogWizardStep<TParent>)
								{
									return this.ActiveStep.IsValid.Value;
								}
								else if (this.ActiveStep is AddChildDogWizardStep)
								{
									// The option step is never reported valid here.
									return false;
								}
								else
								{
									return true;
								}
							}
						),
						ApplicationController.WizardController,
						ApplicationController.WizardController.ActiveStepIsValidChanged
					);
				}
				return _isValid;
			}
		}

		public Dog SelectedDog
		{
			get 
			{
				ChooseChildDogWizardStep<TParent> step = this.ActiveStep as ChooseChildDogWizardStep<TParent>;
				if (step == null)
				{
					return null;
				}
				return step.SelectedDog.Value;
			}
		}
	}
}
