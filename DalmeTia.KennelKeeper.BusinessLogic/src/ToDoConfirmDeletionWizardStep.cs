using DalmeTia.KennelKeeper.Binding;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Confirmation step with a fixed body. It binds no entity data.
    /// </summary>
    public class ToDoConfirmDeletionWizardStep : WizardStep
    {
        #region Constructors

        public ToDoConfirmDeletionWizardStep()
        {
        }

        public override WizardBody GetWizardBody()
        {
            return new ToDoConfirmDeletionWizardBody();
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Confirm Deletion"; }
        }

        #endregion
	
    }
}
