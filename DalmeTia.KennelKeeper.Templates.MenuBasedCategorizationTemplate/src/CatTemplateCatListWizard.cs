/*
 * Asks the factory for the category-list page handler as the next page, whatever leaf wizard is
 * currently active.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateCatListWizard : IWizardHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateCatListWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        /// <summary>
        /// The leaf wizard argument is not used. Every call gets a fresh handler from
        /// CreateCategoryListWizardHandler.
        /// </summary>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateCategoryListWizardHandler();
        }
    }
}
