namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Builds the wizard to show; the WizardController calls it after beginning a data version.
	/// </summary>
	public delegate IWizard ConstructWizard();
}
