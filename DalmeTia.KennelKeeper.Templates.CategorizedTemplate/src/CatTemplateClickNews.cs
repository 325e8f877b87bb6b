/*
 * Answers a click on the news page with the factory's news page click handler rather than its news
 * page wizard handler; the click arguments go unused.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickNews : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickNews(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateNewsPageClickHandler();
        }
    }
}
