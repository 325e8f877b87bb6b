/*
 * Alignment wizard for the site title: GetFirstStep returns a new TitleAlignmentWizardStep on the
 * same Entity; the outline text Title matches TitleFontWizard's.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class TitleAlignmentWizard : AlignmentWizard
    {
        public TitleAlignmentWizard(SimpleTemplateWebSiteSettings entity) : base (entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new TitleAlignmentWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Title"; }
        }
    }
}
