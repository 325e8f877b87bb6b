/*
 * Chooses the page to show while a leaf wizard is active: during a confirm-deletion step for a
 * dog, it returns the dog page handler bound to the dog being deleted.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CategorizedTemplateDeleteDogWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public CategorizedTemplateDeleteDogWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Dog>)
            {
                IPageHandler dogPageHandler = wizardFactory.CreateDogWizardHandler();
                Dog dog = ((ConfirmDeletionWizardStep<Dog>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                dogPageHandler.SetEntity(dog);
                return dogPageHandler;
            }

            // Any other step yields null, so callers must be ready for a null handler.
            return null;
        }
    }
}
