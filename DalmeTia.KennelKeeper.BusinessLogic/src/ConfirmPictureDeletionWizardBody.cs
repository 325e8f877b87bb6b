namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ConfirmPictureDeletionWizardBody : WizardBody
    {
        public ConfirmPictureDeletionWizardBody()
        {
            // Creates the top-docked message label and the picture box below it.
            InitializeComponent();
        }
    }
}
