using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard shown by the WizardController: either a parent of child wizards or a leaf holding
	/// steps.
	/// </summary>
	public interface IWizard
	{
		IBindableField<string> BindableOutlineText { get; }
		string OutlineText { get; }
		BindableField<bool> IsValid { get; }
		bool AllowCancel { get; }
		void CancelInitiated();
		void CancelRejected();
		void Cancelled();
		void Finished();
		ShowMessageEventArgs CreateCancelConfirmationMessage();
	}
}
