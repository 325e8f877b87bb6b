/*
 * Wizard page with the same name and multiline description layout as CategoryWizardBody, built by
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class DogCategoryNameDescriptionWizardBody : WizardBody {

        public DogCategoryNameDescriptionWizardBody() {
            InitializeComponent();
        }
    }
}
