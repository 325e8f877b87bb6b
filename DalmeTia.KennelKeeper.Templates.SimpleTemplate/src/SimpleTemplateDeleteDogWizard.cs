/*
 * Turns the active step of a dog deletion wizard into the page handler that follows it.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateDeleteDogWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateDeleteDogWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Only the confirm-deletion step for a Dog leads to a handler. The dog wizard handler
            // receives the dog about to be deleted, so it works on that entity.
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Dog>)
            {
                IPageHandler handler = wizardFactory.CreateDogWizardHandler();
                Dog entityToBeDeleted = ((ConfirmDeletionWizardStep<Dog>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                handler.SetEntity(entityToBeDeleted);
                return handler;
            }

            // Any other step yields no handler.
            return null;
        }
    }
}
