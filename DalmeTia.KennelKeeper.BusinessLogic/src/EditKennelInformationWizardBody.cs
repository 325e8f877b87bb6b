/*
 * Wizard body whose designer half lays out the single kennel-name text box.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class EditKennelInformationWizardBody : WizardBody
    {
        public EditKennelInformationWizardBody()
        {
            InitializeComponent();
        }
    }
}
