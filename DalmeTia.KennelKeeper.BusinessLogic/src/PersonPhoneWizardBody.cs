/*
 * Wizard step showing five labeled phone fields in a scrolling column.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class PersonPhoneWizardBody : WizardBody
    {
        public PersonPhoneWizardBody()
        {
            // Creates the fields, which stay null until this runs.
            InitializeComponent();
        }
    }
}
