/*
 * Handles a click in the web page preview by returning a category list page handler obtained from
 * the injected factory; the click arguments are not read, so every click leads to the same kind of
 * handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickDisplayCategory : IClickHandler
    {

        private IWizardFactory wizardFactory;
                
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
