/*
 * Font wizard for the links on the dog page. Its first step edits the LinkTextFont,
 * LinkTextFontColor and LinkTextFontSize fields of the entity it was built with.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class BodyTextLinkFontWizard : FontWizard
    {
		public BodyTextLinkFontWizard (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override IWizardStep GetFirstStep ()
        {
			return new BodyTextLinkFontWizardStep (Entity);
		}

        public override string OutlineText
        {
            get
            {
                return "Dog Page Links";
            }
        }
    }
}
