/*
 * Wizard for the news date font. It starts at a JournalDateFontWizardStep on the same settings
 * object and is listed as "News Date" in the outline.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class JournalDateFontWizard : FontWizard
    {
        public JournalDateFontWizard(CategorizedTemplateWebSiteSettings entity) : base (entity) { }

        public override IWizardStep GetFirstStep()
        {
            return new JournalDateFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "News Date"; }
        }
    }
}
