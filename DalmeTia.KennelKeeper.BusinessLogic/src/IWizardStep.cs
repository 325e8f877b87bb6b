using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A single step of a leaf wizard; its events ask the WizardController to navigate.
	/// </summary>
	public interface IWizardStep
	{
		string Title { get; }
		WizardBody GetWizardBody();
		BindableField<bool> IsValid { get; }
		List<Tip> Tips { get; }

		event EventHandler GoToFirstStep;
		event EventHandler GoToNextStep;
		event EventHandler GoToNewWizard;
		event EventHandler GoToReplacementWizard;
		event EventHandler FinishWizard;
		event EventHandler VirtualNextClick;
		event EventHandler<ShowMessageEventArgs> ShowMessage;
	}
}
