/*
 * Font wizard for news text: GetFirstStep gives a new JournalEntryFontWizardStep that shares this
 * wizard's Entity, and the outline label is News Text.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalEntryFontWizard : FontWizard
    {
        public JournalEntryFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new JournalEntryFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "News Text"; }
        }
    }
}
