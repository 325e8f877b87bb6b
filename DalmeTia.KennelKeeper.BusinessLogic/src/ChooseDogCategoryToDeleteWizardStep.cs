/*
 * The category chooser used for deletion. It keeps all of the base behaviour except
 * HideAddLinkLabel, which returns true. The chosen category is written to the selection field that
 * the caller passes in.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Category chooser for deletion; it hides the add link.
    /// </summary>
    public class ChooseDogCategoryToDeleteWizardStep : ChooseDogCategoryWizardStep
    {
        public ChooseDogCategoryToDeleteWizardStep(string title, BindableField<DogCategory> selectedDogCategory, params Tip[] tips)
            : base(title, selectedDogCategory, tips)
        {
        }

        protected override bool HideAddLinkLabel
        {
            get { return true; }
        }
    }
}
