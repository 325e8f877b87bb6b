/*
 * Turns the active leaf wizard into a preview page; null leaves the preview unchanged.
 */
using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public interface IWizardHandler
	{
		IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard);
	}
}
