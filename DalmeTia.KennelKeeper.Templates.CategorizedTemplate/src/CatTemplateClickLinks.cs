/*
 * Answers a click on the links page with the factory's links page wizard handler, so the factory
 * alone decides which handler class is used.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickLinks : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickLinks(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateLinksPageWizardHandler();
        }
    }
}
