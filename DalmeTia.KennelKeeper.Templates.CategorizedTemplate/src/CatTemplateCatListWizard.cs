/*
 * Answers every leaf wizard step with a category list page handler from the injected wizard
 * factory, whichever leaf wizard is currently active.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateCatListWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;
        public CatTemplateCatListWizard(IWizardFactory wizardFactory)
        { 
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateCategoryListWizardHandler(); 
        }
    }
}
