/*
 * Wizard page with a category name box and a multiline description box inside a scrolling flow
 * panel.
 */
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class CategoryWizardBody : WizardBody
    {
        public CategoryWizardBody()
        {
            InitializeComponent();
        }
    }
}
