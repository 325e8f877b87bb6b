/*
 * Alignment wizard for the menu: GetFirstStep builds a MenuAlignmentWizardStep on this wizard's
 * Entity; its outline text Menu is also used by MenuFontWizard.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class MenuAlignmentWizard : AlignmentWizard
    {
        public MenuAlignmentWizard(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new MenuAlignmentWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Menu"; }
        }
    }
}
