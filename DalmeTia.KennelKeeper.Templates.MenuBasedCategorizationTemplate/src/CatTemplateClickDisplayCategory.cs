/*
 * Handles a preview click that should show a category by returning the factory's category-list
 * page handler. The click arguments are not read.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateClickDisplayCategory : IClickHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateClickDisplayCategory(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            return wizardFactory.CreateCategoryListWizardHandler();
        }
    }
}
