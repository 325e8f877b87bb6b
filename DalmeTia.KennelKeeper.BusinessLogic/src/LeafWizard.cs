using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	/// <summary>
	/// Represents a wizard that may or may not contain subwizards.
	/// </summary>
	public abstract class LeafWizard : Wizard, ILeafWizard {
		/// <summary>
		/// Steps are kept in a stack so that going back pops to the earlier step; the top is always
		/// the active step.
		/// </summary>
		private Stack<IWizardStep> _steps = new Stack<IWizardStep>();
		/// <summary>
		/// Creates a new LeafWizard instance.
		/// </summary>
		protected LeafWizard() {}
		/// <summary>
		/// Gets the step stack.
		/// </summary>
		public Stack<IWizardStep> Steps {
			get { return _steps; }
		}
		/// <summary>
		/// Gets the active step, the one at the top of the stack.
		/// </summary>
		public IWizardStep ActiveStep {
			// Throws InvalidOperationException if no step has been pushed yet, for example before
			// the first step is added.
			get { return _steps.Peek(); }
		}
		/// <summary>
		/// Gets if there is a next step available (as opposed to a finish step).
		/// </summary>
		public virtual bool HasNextStep {
			// Defaults to false, so the UI shows Finish rather than Next unless a subclass
			// overrides this.
			get { return false; }
		}
		/// <summary>
		/// Must be defined by the inheritor to return the first step instance to be
		/// used in the wizard.
		/// </summary>
		/// <returns>The first step instance.</returns>
		public abstract IWizardStep GetFirstStep();
		/// <summary>
		/// Invoked when the 'next' button has been clicked on the active step.
		/// Can return NextClickedResult.WizardCompleted when there are no next actions available.
		/// </summary>
		/// <returns>The result indicating what has been completed, option sub-wizard, new step, or wizard completed.</returns>
		public virtual NextClickedResult NextClicked() {
			// Returning WizardCompleted ends the wizard; a subclass must return NextStep,
			// NewWizard or ReplacementWizard together with the matching Get method override.
			return NextClickedResult.WizardCompleted;
		}
		/// <summary>
		/// Invoked when the 'finish' button has been clicked on the active step.
		/// Can return FinishClickedResult.WizardCompleted when it handled the finish action itself.
		/// </summary>
		/// <returns>The result indicating what has been completed, nothing, or wizard completed.</returns>
		public virtual FinishClickedResult FinishClicked() {
			// By default Finish completes the wizard with no further action.
			return FinishClickedResult.WizardCompleted;
		}
		/// <summary>
		/// Gets the next step.
		/// Must return a IWizardStep instance if NextClicked returns NextClickedResult.NextStep.
		/// </summary>
		/// <returns>An instance of type IWizardStep.</returns>
		/// <exception cref="InvalidOperationException">No next step available.</exception>
		public virtual IWizardStep GetNextStep() {
			// Reached only when NextClicked returns NextStep without this method being overridden.
			throw new InvalidOperationException("No next step available.");
		}
		/// <summary>
		/// Gets a new wizard instance to use.
		/// Must return a IWizard instance if NextClicked returns NextClickedResult.NewWizard.
		/// </summary>
		/// <returns>An instance of type IWizard.</returns>
		/// <exception cref="InvalidOperationException">No new wizard available.</exception>
		public virtual Wizard GetNewWizard() {
			// Must be overridden together with NextClicked returning NewWizard.
			throw new InvalidOperationException("No new wizard available.");
		}
		/// <summary>
		/// Gets a replacement wizard instance to use.
		/// Must return a IWizard instance if NextClicked returns NextClickedResult.ReplacementWizard.
		/// </summary>
		/// <returns>An instance of type IWizard.</returns>
		/// <exception cref="InvalidOperationException">No replacement wizard available.</exception>
		public virtual Wizard GetReplacementWizard() {
			// Must be overridden together with NextClicked returning ReplacementWizard.
			throw new InvalidOperationException("No replacement wizard available.");
		}
		/// <summary>
		/// Gets invoked when a new wizard instance initiated by the call to
		/// ILeafWizard.GetNewWizard has completed.
		/// </summary>
		/// <param name="newWizard">The new wizard instance that has completed.</param>
		/// <returns>NewWizardCompletedResult.NextStep by default; descendents can override it.</returns>
		public virtual NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard) {
			// After a nested wizard finishes, by default the flow continues to this wizard's next
			// step.
			return NewWizardCompletedResult.NextStep;
		}
	}
}
