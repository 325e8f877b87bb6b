using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Dog chooser for deletion. It hides the add link, because adding a dog makes no sense while
    /// choosing one to delete.
    /// </summary>
    public class ChooseDogToDeleteWizardStep : ChooseDogWizardStep
    {
        public ChooseDogToDeleteWizardStep(string title, BindableField<Dog> selectedDog, params Tip[] tips)
            : base(title, selectedDog, tips)
        {
        }

        protected override bool HideAddLinkLabel
        {
            get { return true; }
        }
    }
}
