namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class PersonMiscWizardBody : WizardBody {
        /// <summary>
        /// Builds the category and notes controls.
        /// </summary>
        public PersonMiscWizardBody() {
            InitializeComponent();
        }
    }
}
