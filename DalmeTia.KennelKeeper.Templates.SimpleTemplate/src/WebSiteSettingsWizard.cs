/*
 * Parent wizard labeled Template Settings whose constructor fills Children with three new wizards,
 * in the order the lines run.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class WebSiteSettingsWizard : ParentWizard
    {
        public WebSiteSettingsWizard()
        {
            Children.Add(new FontColorWizard());
            Children.Add(new LayoutWizard());
            Children.Add(new DataToShowWizard());
        }

        public override string OutlineText
        {
            get { return "Template Settings"; }
        }
    }
}
