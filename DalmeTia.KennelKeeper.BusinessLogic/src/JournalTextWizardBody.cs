namespace DalmeTia.KennelKeeper.BusinessLogic {
    /// <summary>
    /// The HTML editor body with the news entry's date and subject in its top panel.
    /// </summary>
    public partial class JournalTextWizardBody : HtmlEditorWizardBody {
        public JournalTextWizardBody() {
            InitializeComponent();
        }
    }
}
