/*
 * Wizard for the front page text fonts: its first step is a FrontPageTextFontWizardStep over the
 * same settings entity, and it is listed as "Front Page Text".
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class FrontPageTextFontWizard: FontWizard
    {
        public FrontPageTextFontWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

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
