/*
 * Picks the page handler that follows a news deletion wizard, passing the journal entry being
 * deleted to a new news-page handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateDeleteNewsWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateDeleteNewsWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Journal>)
            {
                IPageHandler handler = wizardFactory.CreateNewsPageWizardHandler();
                Journal entityToBeDeleted = ((ConfirmDeletionWizardStep<Journal>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                handler.SetEntity(entityToBeDeleted);
                return handler;
            }

            // Unlike the dog deletion wizard, any step other than the Journal confirm-deletion
            // step falls back to the start page handler instead of null.
            return this.wizardFactory.CreateStartPageWizardHandler();

        }
    }
}
