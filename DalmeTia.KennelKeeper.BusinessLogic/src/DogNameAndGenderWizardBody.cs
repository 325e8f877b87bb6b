/*
 * Wizard step that lays out prefix, registered name, suffix and gender inputs in a scrolling flow
 * panel.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class DogNameAndGenderWizardBody : WizardBody {
        public DogNameAndGenderWizardBody() {
            // Creates the inputs, which are internal so other code in this assembly can bind them.
            InitializeComponent();
        }
    }
}
