/*
 * Font wizard listed as Pedigree Page in the outline. Its first step edits the
 * PedigreePageLinkText font, color and size fields of the settings entity the wizard was built
 * with.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class PedigreePageLinkFontWizard : FontWizard
    {
		public PedigreePageLinkFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new PedigreePageLinkFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "Pedigree Page";
            }
        }
    }
}
