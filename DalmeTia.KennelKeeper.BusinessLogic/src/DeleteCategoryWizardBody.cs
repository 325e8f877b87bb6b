namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DeleteCategoryWizardBody : WizardBody
    {
        /// <summary>
        /// Shows the category to be deleted, read-only: name box, then description box.
        /// </summary>
        public DeleteCategoryWizardBody()
        {
            InitializeComponent();
        }
    }
}
