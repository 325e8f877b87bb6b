/*
 * Holds a text field and a title from the caller and builds a new HTML editor body for that field
 * each time the step's body is requested.
 */
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Step with the HTML editor bound to one text field.
    /// </summary>
    public sealed class HtmlEditorWizardStep : WizardStep
    {
        private IBindableField<string> _html;
        private string _title;

        /// <summary>
        /// Neither argument is checked here; the same field object is wrapped again by every later
        /// GetWizardBody call.
        /// </summary>
        public HtmlEditorWizardStep(IBindableField<string> html, string title)
        {
            _html = html;
            _title = title;
        }

        public override string Title
        {
            get { return _title; }
        }

        public override WizardBody GetWizardBody()
        {
            HtmlEditorWizardBody wizardBody = new HtmlEditorWizardBody();
            // Binding through EnhancedBindableHtmlEditorSettings connects the editor to the stored
            // field rather than to a local copy of its text.
            wizardBody.BindableHtmlEditor.Bind(new EnhancedBindableHtmlEditorSettings(_html));
            return wizardBody;
        }
    }
}
