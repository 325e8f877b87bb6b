/*
 * Handles a click on the news link by returning a new news-page click handler from the injected
 * factory. The click arguments are never read.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateClickNews : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateClickNews(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateNewsPageClickHandler();
        }
    }
}
