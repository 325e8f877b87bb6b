/*
 * Wizard page with name fields plus an add-entity to-do list set to the "person" entity type.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class RelatedPersonNameWizardBody : WizardBody {
        public RelatedPersonNameWizardBody() {
            InitializeComponent();
        }
    }
}
