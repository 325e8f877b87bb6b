using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    /// <summary>
    /// Step wizard for the news title font. It edits the shared settings object passed in.
    /// </summary>
    public sealed class JournalTitleFontWizard : FontWizard
    {
        public JournalTitleFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new JournalTitleFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get
            {
                return "News Title";
            }
        }
    }
}
