/*
 * A page filled by one bindable progress task list, internal so code in this assembly can bind to
 * it.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class UpdateWebsiteProgressWizardBody : WizardBody
    {
        public UpdateWebsiteProgressWizardBody()
        {
            InitializeComponent();
        }
    }
}
