/*
 * Handles a click on the history page by returning the factory's history page wizard handler; the
 * click arguments are not read.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickHistory : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickHistory(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateHistoryPageWizardHandler();
        }
    }
}
