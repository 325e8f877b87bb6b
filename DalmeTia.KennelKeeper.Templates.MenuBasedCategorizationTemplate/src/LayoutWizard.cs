/*
 * Parent wizard labelled "Layout" that holds the title and menu alignment wizards, both bound to
 * the single settings entity fetched from the data store.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class LayoutWizard: ParentWizard
    {
        public LayoutWizard()
        {
		    MenuBasedCategorizationWebSiteSettings settings = MenuBasedCategorizationDataStore.WebSiteSettings;

			Children.Add(new TitleAlignmentWizard(settings));
			Children.Add(new MenuAlignmentWizard(settings));
        }

        public override string OutlineText
        {
        	get { return "Layout"; }
        }
    }
}
