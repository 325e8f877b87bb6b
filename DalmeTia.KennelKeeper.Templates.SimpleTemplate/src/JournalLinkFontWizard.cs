/*
 * Font wizard for news links: GetFirstStep returns a new JournalLinkFontWizardStep on the same
 * Entity, and the outline label is News Links.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalLinkFontWizard : FontWizard
    {
        public JournalLinkFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new JournalLinkFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "News Links"; }
        }
    }
}
