/*
 * Decides which page handler follows the active leaf wizard of the dog wizard. The category wizard
 * leads to the category list handler, the listed selection and picture wizards lead to none, and
 * any other leaf wizard gets a new dog wizard handler.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateDogWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;

        public  CatTemplateDogWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #region IWizardHandler Members

        public IPageHandler  ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // Types are compared exactly, so a subclass of any listed wizard falls through to the
            // dog wizard handler at the end.
            if (typeof(DalmeTia.KennelKeeper.BusinessLogic.DogDogCategoryWizard) == CurrentActiveLeafWizard.GetType())
                    return wizardFactory.CreateCategoryListWizardHandler();

            // For these owner, breeder, relative, offspring and picture steps no page handler is
            // returned.
            if(typeof(SelectOwnerWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(SelectBreederWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(SelectSireWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(RelatedDogNameAndGenderWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(SelectDamWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(SelectOffspringWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(ChoosePictureFileWizard) == CurrentActiveLeafWizard.GetType()
                || typeof(SelectDogPictureWizard) == CurrentActiveLeafWizard.GetType())
                return null;
            return wizardFactory.CreateDogWizardHandler();
        }

        #endregion
    }
}
