/*
 * Font wizard listed as News Links in the outline. Its first step is a JournalLinkFontWizardStep
 * built on the same settings entity passed to the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class JournalLinkFontWizard : FontWizard
    {
		public JournalLinkFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new JournalLinkFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "News Links";
            }
        }
    }
}
