/*
 * During dog deletion, previews the dog that the confirm-deletion step will remove. Any other step
 * returns null.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class NullTemplateDeleteDogWizard : IWizardHandler
    {
                

        public NullTemplateDeleteDogWizard()
        {
            
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Only a Dog confirmation step passes this test, so the cast below always succeeds.
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Dog>)
            {
                Dog _d = ((ConfirmDeletionWizardStep<Dog>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                return new AddDogWizardNullHandler(_d);
            }
            else
                return null;
        }
    }
}
