/*
 * Font wizard listed as News Text in the outline. Its first step is a JournalEntryFontWizardStep
 * built on the same settings entity passed to the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class JournalEntryFontWizard : FontWizard
    {
		public JournalEntryFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new JournalEntryFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "News Text";
            }
        }
    }
}
