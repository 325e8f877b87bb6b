/*
 * Answers a click on the start page with the factory's start page wizard handler; the click
 * arguments are ignored and the factory alone picks the handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickStart : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickStart(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateStartPageWizardHandler();
        }
    }
}
