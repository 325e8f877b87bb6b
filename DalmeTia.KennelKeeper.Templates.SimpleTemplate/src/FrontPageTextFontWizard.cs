/*
 * Font wizard for the front page text: GetFirstStep returns a new FrontPageTextFontWizardStep
 * built on this wizard's Entity, and the outline shows Front Page Text.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class FrontPageTextFontWizard : FontWizard
    {
        public FrontPageTextFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new FrontPageTextFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Front Page Text"; }
        }
    }
}
