/*
 * Wizard page holding a file text box, a browse button and an open-file dialog.
 */
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DataFileWizardBody : WizardBody
    {
        public DataFileWizardBody()
        {
            InitializeComponent();
        }
    }
}
