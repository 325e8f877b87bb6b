using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// What views of the wizard controller read: Changed is raised whenever the active step
	/// changes.
	/// </summary>
	public interface IWizardController : IChangeNotification
	{
		IWizardStep ActiveStep { get; }
	}
}
