/*
 * Font wizard for the dog text. Its first step edits the body text font, color and size fields of
 * the same settings entity the wizard was built with.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class BodyTextFontWizard : FontWizard
    {
		public BodyTextFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new BodyTextFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "Dog Text";
            }
        }
    }
}
