/*
 * Wizard for the category page text font. It hands its settings object to a new
 * CategoryPageTextFontWizardStep as the first step and shows "Category Text" as its outline label.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class CategoryPageTextFontWizard : FontWizard
    {
        public CategoryPageTextFontWizard(CategorizedTemplateWebSiteSettings entity) : base (entity) { }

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
