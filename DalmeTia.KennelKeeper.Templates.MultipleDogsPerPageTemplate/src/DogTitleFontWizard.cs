using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    /// <summary>
    /// Step wizard for the dog title font. It edits the shared settings object passed in.
    /// </summary>
    public sealed class DogTitleFontWizard : FontWizard
    {
        public DogTitleFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogTitleFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get
            {
                return "Dog Title";
            }
        }
    }
}
