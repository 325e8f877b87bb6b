/*
 * Picks the page to show after a leaf wizard finishes: when the active step confirms deleting a
 * journal, the news page opens with that journal as its entity, otherwise the start page is shown.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CategorizedTemplateDeleteNewsWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CategorizedTemplateDeleteNewsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Journal>)
            {
                IPageHandler newsPageHandler = wizardFactory.CreateNewsPageWizardHandler();
                // Passing the journal to SetEntity makes the news page display only this entry the
                // next time it is displayed.
                Journal journalToDelete = ((ConfirmDeletionWizardStep<Journal>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                newsPageHandler.SetEntity(journalToDelete);
                return newsPageHandler;
            }

            return wizardFactory.CreateStartPageWizardHandler();
        }
    }
}
