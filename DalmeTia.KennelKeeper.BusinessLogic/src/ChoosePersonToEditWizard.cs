using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Chooses a person and then hands over to the edit-person wizard.
    /// </summary>
    public sealed class ChoosePersonToEditWizard : LeafWizard
    {
        private BindableField<Person> _selectedPerson;
        private BindableField<bool> _isValid;
        private bool _nextClicked;

        public ChoosePersonToEditWizard()
        {
            _selectedPerson = new BindableField<Person>(null);
        }

        public override IWizardStep GetFirstStep()
        {
            return new ChoosePersonWizardStep("Choose the person to edit", _selectedPerson, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("person to edit", false, true) });
        }

        public override string OutlineText
        {
            get { return "Edit a person"; }
        }

        public override bool HasNextStep
        {
            get { return true; }
        }

        /// <summary>
        /// Marks that a person was chosen, so the replacement edits that person instead of adding
        /// a new one (the add link of the list also asks for the replacement).
        /// </summary>
        public override NextClickedResult NextClicked()
        {
            _nextClicked = true;
            return NextClickedResult.ReplacementWizard;
        }

        public override Wizard GetReplacementWizard()
        {
            if (_nextClicked)
            {
                return new EditPersonWizard(_selectedPerson.Value);
            }
            else
            {
                return new AddPersonWizard();
            }
        }

        /// <summary>
        /// Fixed at false so the chooser itself never finishes.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new BindableField<bool>(false);
                }
                return _isValid;
            }
        }

        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
