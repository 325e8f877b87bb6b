/*
 * A page whose only content is a top-docked label asking the user to confirm the To Do removal
 * with Finish.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ToDoConfirmDeletionWizardBody : WizardBody
    {
        public ToDoConfirmDeletionWizardBody()
        {
            InitializeComponent();
        }
    }
}
