using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard that holds its own stack of steps.
	/// </summary>
	public interface ILeafWizard : IWizard
	{
		Stack<IWizardStep> Steps { get; }
		IWizardStep ActiveStep { get; }
		bool HasNextStep { get; }
		IWizardStep GetFirstStep();
		NextClickedResult NextClicked();
		FinishClickedResult FinishClicked();
		IWizardStep GetNextStep();
		Wizard GetNewWizard();
		Wizard GetReplacementWizard();
		NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard);
	}
}
