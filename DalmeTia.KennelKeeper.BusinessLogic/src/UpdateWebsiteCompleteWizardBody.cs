/*
 * The page UpdateWebsiteCompleteWizardStep returns: one label filling it, saying the website was
 * updated.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class UpdateWebsiteCompleteWizardBody : WizardBody
    {
        public UpdateWebsiteCompleteWizardBody()
        {
            InitializeComponent();
        }
    }
}
