/*
 * Keeps the bound HTML field, outline text and step title given at construction. Each GetFirstStep
 * call builds a new editor step from the field and title; the entity goes only to the base wizard.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that edits one HTML text field of an entity in the HTML editor.
    /// </summary>
    public sealed class HtmlEditorWizard<T> : EntityLeafWizard<T> where T : Entity<T>, new()
    {
        private IBindableField<string> _html;
        private string _outlineText;
        private string _title;

        public HtmlEditorWizard(T entity, IBindableField<string> html, string outlineText, string title)
            : base(entity)
        {
            _html = html;
            _outlineText = outlineText;
            _title = title;
        }

        public override IWizardStep GetFirstStep()
        {
            return new HtmlEditorWizardStep(_html, _title);
        }

        public override string OutlineText
        {
            // Returned as given, e.g. "Text" for the front page text editor.
            get { return _outlineText; }
        }
    }
}
