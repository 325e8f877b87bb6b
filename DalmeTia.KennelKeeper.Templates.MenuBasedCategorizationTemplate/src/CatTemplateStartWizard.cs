using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	public class CatTemplateStartWizard : IWizardHandler
	{
		IWizardFactory wizardFactory;

		public CatTemplateStartWizard(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		/// <summary>
		/// The active leaf wizard is ignored; every request gives a new start page handler.
		/// </summary>
		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			return wizardFactory.CreateStartPageWizardHandler();
		}
	}
}
