using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard whose children are run in sequence.
	/// </summary>
	public interface IParentWizard : IWizard
	{
		IList<IWizard> Children { get; }
		IWizard ActiveChild { get; set; }
	}
}
