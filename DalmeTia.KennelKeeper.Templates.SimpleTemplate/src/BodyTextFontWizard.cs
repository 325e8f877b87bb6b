/*
 * Font wizard whose first step is a new BodyTextFontWizardStep sharing this wizard's Entity, so
 * the step works on the same settings object passed in here; the outline text is Dog Text.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class BodyTextFontWizard : FontWizard
    {
        public BodyTextFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new BodyTextFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Dog Text"; }
        }
    }
}
