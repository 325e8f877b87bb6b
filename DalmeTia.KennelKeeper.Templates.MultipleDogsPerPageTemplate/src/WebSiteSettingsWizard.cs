/*
 * The top-level "Template Settings" wizard, whose children FontColorWizard, LayoutWizard and
 * DataToShowWizard are added in that order.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public sealed class WebSiteSettingsWizard : ParentWizard {
        public WebSiteSettingsWizard() {
            Children.Add(new FontColorWizard());
            Children.Add(new LayoutWizard());
            Children.Add(new DataToShowWizard());
        }

        public override string OutlineText { get { return "Template Settings"; } }
    }

}
