namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class FrontPagePictureWizardBody : WizardBody
    {
        /// <summary>
        /// The picture fills the page, with the change and remove links docked along its bottom
        /// edge.
        /// </summary>
        public FrontPagePictureWizardBody()
        {
            InitializeComponent();
        }
    }
}
