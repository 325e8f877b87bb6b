/*
 * Wizard page that lays out scrolling address, city, region, postal code and country fields.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class PersonAddressWizardBody : WizardBody {
        public PersonAddressWizardBody() {
            InitializeComponent();
        }
    }
}
