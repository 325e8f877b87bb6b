/*
 * Handles a click on the start link by asking the injected factory for a new start-page wizard
 * handler. The click arguments are not read.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateClickStart : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateClickStart(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateStartPageWizardHandler();
        }
    }
}
