/*
 * Wizard for the dog title font. Its first step is a DogTitleFontWizardStep built on the same
 * settings object, and "Dog Title" is its outline label.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class DogTitleFontWizard : FontWizard
    {
        public DogTitleFontWizard(CategorizedTemplateWebSiteSettings entity) : base (entity) { }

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
