/*
 * A wizard step titled for preparing a website update; each GetWizardBody call creates a new
 * UpdateWebsiteSetupWizardBody.
 */
using DalmeTia.KennelKeeper.Binding;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class UpdateWebsiteSetupWizardStep : WizardStep
    {
        public override string Title
        {
            get { return "Prepare to update website"; }
        }

        public override WizardBody GetWizardBody()
        {
            return new UpdateWebsiteSetupWizardBody();
        }
    }
}
