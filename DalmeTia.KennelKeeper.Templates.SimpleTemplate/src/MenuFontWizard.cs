/*
 * Font wizard for the menu whose first step is a new MenuFontWizardStep on the same Entity; its
 * outline text matches MenuAlignmentWizard's.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class MenuFontWizard : FontWizard
    {
        public MenuFontWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string OutlineText
        {
            get { return "Menu"; }
        }

        public override IWizardStep GetFirstStep()
        {
            return new MenuFontWizardStep(Entity);
        }
    }
}
