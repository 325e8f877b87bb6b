/*
 * Maps the active leaf wizard to a preview page handler: a fixed set of selection, picture and
 * category wizards get no handler, and any other wizard gets a new AddDogWizardNullHandler for the
 * dog held since construction.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Chooses whether the current add-dog wizard step should refresh the dog preview.
    /// </summary>
    public class NullTemplateDogWizard : IWizardHandler
    {
        /// <summary>
        /// The dog given at construction; every handler this class creates previews this same
        /// instance, since nothing reassigns it.
        /// </summary>
        private Dog _d;

        public NullTemplateDogWizard(Dog d)
        {
            _d = d;
        }

        /// <summary>
        /// The check compares exact runtime types, so a subclass of a listed wizard does not match
        /// and still gets the preview; each matching call builds a new handler rather than reusing
        /// an earlier one.
        /// </summary>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // These steps return null, so they leave the preview unchanged; every other step shows
            // the dog.
            if (CurrentActiveLeafWizard.GetType() == typeof(SelectOwnerWizard) || 
            CurrentActiveLeafWizard.GetType() == typeof(SelectBreederWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(SelectSireWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(RelatedDogNameAndGenderWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(SelectDamWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(SelectOffspringWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(ChoosePictureFileWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(SelectDogPictureWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(DogDogCategoryWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(DogCategoryNameDescriptionWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(CategoryWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(DogsInCategoryChildListWizard) ||
            CurrentActiveLeafWizard.GetType() == typeof(SelectDogInCategoryWizard)||
            CurrentActiveLeafWizard.GetType() == typeof(DeleteDogCategoryWizard))
                return null;
            else
                return new AddDogWizardNullHandler(_d);
        }    
    }
}
