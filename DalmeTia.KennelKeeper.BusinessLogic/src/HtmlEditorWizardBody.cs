/*
 * Wizard page that builds a full-size editor docked below an auto-sizing top panel.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic {
    public partial class HtmlEditorWizardBody : WizardBody {
        public HtmlEditorWizardBody() {
            InitializeComponent();
        }
    }
}
