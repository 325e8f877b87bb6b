/*
 * The body of the front page style step: a single style combo box.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class FrontPageStyleWizardBody : WizardBody
    {
        public FrontPageStyleWizardBody()
        {
            InitializeComponent();
        }
    }
}
