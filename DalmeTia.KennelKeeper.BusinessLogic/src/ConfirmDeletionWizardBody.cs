/*
 * Wizard body whose constructor builds a top-docked message label above a read-only text box.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ConfirmDeletionWizardBody :  WizardBody
    {                
        public ConfirmDeletionWizardBody()
        {
            // Creates both controls; their fields stay null until this runs.
            InitializeComponent();
        }
    }
}
