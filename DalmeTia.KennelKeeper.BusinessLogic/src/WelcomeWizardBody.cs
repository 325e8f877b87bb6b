/*
 * A wizard body that adds only the controls InitializeComponent builds.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class WelcomeWizardBody : WizardBody
    {
        public WelcomeWizardBody()
        {
            InitializeComponent();
        }
    }
}
