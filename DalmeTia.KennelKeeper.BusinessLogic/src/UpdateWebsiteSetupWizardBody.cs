/*
 * A page with one filling label explaining that Next generates the pages and uploads the changed
 * ones.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class UpdateWebsiteSetupWizardBody : WizardBody
    {
        public UpdateWebsiteSetupWizardBody()
        {
            InitializeComponent();
        }
    }
}
