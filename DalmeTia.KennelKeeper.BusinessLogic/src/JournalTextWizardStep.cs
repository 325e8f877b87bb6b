using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Edits a news entry's date, subject and text; the text in the HTML editor. The editor's
    /// "Dog..." link option keeps the selection and asks the wizard for the dog chooser.
    /// </summary>
    public sealed class JournalTextWizardStep : EntityWizardStep<Journal>
    {
        private HtmlSelection _linkSelection;

        public JournalTextWizardStep(Journal journal)
            : base(journal)
        {
        }

        public override string Title
        {
            get { return "Enter the news entry"; }
        }

        /// <summary>
        /// The selection the last dog link was asked for, or null.
        /// </summary>
        public HtmlSelection LinkSelection
        {
            get { return _linkSelection; }
        }

        public override WizardBody GetWizardBody()
        {
            JournalTextWizardBody wizardBody = new JournalTextWizardBody();

            wizardBody.DateTimeLabeledBindableDatePicker.Bind(new LabeledBindableDatePickerSettings(Entity.DateTime));
            wizardBody.JournalSubjectLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.JournalSubject));

            EnhancedBindableHtmlEditorSettings htmlEditorSettings = new EnhancedBindableHtmlEditorSettings(Entity.JournalEntry);
            htmlEditorSettings.CreateDogLinkClick += htmlEditorSettings_CreateDogLinkClick;
            wizardBody.BindableHtmlEditor.Bind(htmlEditorSettings);

            return wizardBody;
        }

        private void htmlEditorSettings_CreateDogLinkClick(object sender, HtmlSelectionEventArgs e)
        {
            _linkSelection = e.HtmlSelection;
            OnGoToNewWizard();
        }
    }
}
