/*
 * Font wizard for the dog title: GetFirstStep builds a new DogTitleFontWizardStep on the same
 * Entity, and the outline lists it as Dog Title.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class DogTitleFontWizard : FontWizard
    {
        public DogTitleFontWizard(SimpleTemplateWebSiteSettings entity) : base (entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogTitleFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Dog Title"; }
        }
    }
}
