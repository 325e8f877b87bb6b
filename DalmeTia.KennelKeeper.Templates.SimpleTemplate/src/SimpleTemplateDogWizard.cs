/*
 * Chooses the page handler after a leaf wizard step. The nine selection and naming steps listed
 * yield null, and every other step yields a new dog wizard handler from the factory.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateDogWizard:IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateDogWizard(IWizardFactory wizardFactory) 
        {
            this.wizardFactory = wizardFactory;
        }

        #region Implementation of IWizardHandler

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // This is an exact type comparison, so a subclass of these wizards does not match and
            // falls through to the dog handler.
            if(CurrentActiveLeafWizard.GetType() == typeof(SelectOwnerWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(SelectBreederWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(SelectSireWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(RelatedDogNameAndGenderWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(SelectDamWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(SelectOffspringWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(ChoosePictureFileWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(SelectDogPictureWizard) ||
                                    CurrentActiveLeafWizard.GetType() == typeof(RelatedPersonNameWizard))
            {
                // These steps get no page handler.
                return null;
            }
            // A fresh handler is created on each call for every other leaf wizard, including types
            // not named above.
            return wizardFactory.CreateDogWizardHandler();
        }

        #endregion
    }
}
