/*
 * Wizard for the news title font. It starts at a JournalTitleFontWizardStep on the same settings
 * object and is listed as "News Title" in the outline.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class JournalTitleFontWizard : FontWizard
    {
        public JournalTitleFontWizard(CategorizedTemplateWebSiteSettings entity) : base (entity) { }

        public override IWizardStep GetFirstStep()
        {
            return new JournalTitleFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "News Title"; }
        }
    }
}
