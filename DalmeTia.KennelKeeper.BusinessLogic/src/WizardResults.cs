namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// What the WizardController does after ILeafWizard.NextClicked.
	/// </summary>
	public enum NextClickedResult
	{
		WizardCompleted,
		NextStep,
		NewWizard,
		ReplacementWizard,
		GoToFirstStep
	}

	/// <summary>
	/// What the WizardController does after ILeafWizard.FinishClicked.
	/// </summary>
	public enum FinishClickedResult
	{
		WizardCompleted,
		ReplacementWizard
	}

	/// <summary>
	/// What the WizardController does after ILeafWizard.OnNewWizardCompleted.
	/// </summary>
	public enum NewWizardCompletedResult
	{
		WizardCompleted,
		NextStep,
		GoToFirstStep,
		ReplacementWizard
	}

	/// <summary>
	/// The link last clicked on a ChooseFromListWizardStep; None until one is clicked.
	/// </summary>
	public enum ChooseFromListClickType
	{
		None,
		Add,
		Edit,
		Delete
	}
}
