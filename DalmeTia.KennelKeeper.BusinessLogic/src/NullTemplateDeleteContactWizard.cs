/*
 * During contact deletion, previews the person named by the confirm-deletion step. Any other
 * active step returns null.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class NullTemplateDeleteContactWizard : IWizardHandler
    {
        public NullTemplateDeleteContactWizard()
        {
            
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {                 
            // The is test matches only Person confirmation steps, so the cast below always
            // succeeds.
            if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Person>)
            {
                Person person = ((ConfirmDeletionWizardStep<Person>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;
                return new AddPersonWizardHandler(person);
            }
            else
                return null;
        }            
    }
}
