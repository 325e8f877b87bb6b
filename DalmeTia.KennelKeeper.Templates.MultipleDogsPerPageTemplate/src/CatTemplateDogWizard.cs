/*
 * Decides which page handler follows the current leaf wizard. For the listed owner, breeder, sire,
 * dam, offspring, picture and category wizards it returns null. Any other leaf wizard gets a new
 * dog wizard handler from the factory.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    // Class will be used to process the Wizard Type "leaf" i.e. Single Dog wizard
    // For Records of the DOG type which are displayed in seperate pages of their own.
    public class CatTemplateDogWizard : IWizardHandler
    {
        private IWizardFactory wizardFactory;
        public CatTemplateDogWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // GetType is called on the argument, so it must not be null. The test compares exact
            // runtime types, so a subclass of a listed wizard does not match and falls through to
            // the factory call.
            if (CurrentActiveLeafWizard.GetType() == typeof(SelectOwnerWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectBreederWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectSireWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(RelatedDogNameAndGenderWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectDamWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectOffspringWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(ChoosePictureFileWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectDogPictureWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DogDogCategoryWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DogCategoryNameDescriptionWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(CategoryWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DogsInCategoryChildListWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(SelectDogInCategoryWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DogsInCategoryChildListWizard))
            {
                return null;
            }

            // The wizard's contents are never read; only its type decides whether this handler is
            // made.
            return wizardFactory.CreateDogWizardHandler();
        }
    }
}
