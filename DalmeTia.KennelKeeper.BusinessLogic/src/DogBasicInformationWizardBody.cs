namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DogBasicInformationWizardBody : WizardBody
    {
        /// <summary>
        /// Name, gender, dates, description and website flag of a dog; DogBasicInformationWizardStep
        /// binds each control.
        /// </summary>
        public DogBasicInformationWizardBody()
        {
            InitializeComponent();
        }
    }
}
