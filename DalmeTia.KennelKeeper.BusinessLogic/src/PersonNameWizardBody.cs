/*
 * Wizard page that lays out scrolling title, first, last and display name fields.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class PersonNameWizardBody : WizardBody {
        public PersonNameWizardBody() {
            InitializeComponent();
        }
    }
}
