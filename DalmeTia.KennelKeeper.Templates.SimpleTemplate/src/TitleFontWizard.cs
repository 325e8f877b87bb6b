/*
 * Font wizard for the site title: GetFirstStep builds a new TitleFontWizardStep on this wizard's
 * Entity, and the outline label is Title.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class TitleFontWizard : FontWizard
    {
        public TitleFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new TitleFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Title"; }
        }
    }
}
