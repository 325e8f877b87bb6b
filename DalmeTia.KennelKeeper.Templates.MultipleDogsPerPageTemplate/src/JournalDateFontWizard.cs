/*
 * Font wizard listed as News Date in the outline. Its first step is a JournalDateFontWizardStep
 * built on the same settings entity the wizard was given.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class JournalDateFontWizard : FontWizard
    {
		public JournalDateFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new JournalDateFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "News Date";
            }
        }
    }
}
