/*
 * Hands every leaf wizard of the journal flow to a new NewsPageWizardHandler, whichever leaf
 * wizard is active.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Summary description for NullTemplateJournalWizard.
	/// </summary>
	public class NullTemplateJournalWizard:IWizardHandler
	{
		public NullTemplateJournalWizard()
		{
		}
		#region IWizardHandler Members
		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			return new NewsPageWizardHandler();
		}
		#endregion
	}
}
