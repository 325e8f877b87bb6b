/*
 * Sends the wizard to the start page: ProcessLeafWizard ignores the active leaf wizard and returns
 * the start page handler built by the injected factory.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateStartWizard : IWizardHandler
    {
        IWizardFactory wizardFactory;

        public SimpleTemplateStartWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateStartPageWizardHandler();
        }
    }
}
