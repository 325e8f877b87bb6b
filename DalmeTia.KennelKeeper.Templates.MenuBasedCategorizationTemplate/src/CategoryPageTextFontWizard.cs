/*
 * Wizard for the category page text fonts: its first step is a CategoryPageTextFontWizardStep over
 * the same settings entity, and it is listed as "Category Text".
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class CategoryPageTextFontWizard: FontWizard
    {
        public CategoryPageTextFontWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

        public override IWizardStep GetFirstStep()
        {
            return new CategoryPageTextFontWizardStep(Entity);
        }

        public override string OutlineText
        {
        	get { return "Category Text"; }
        }
    }
}
