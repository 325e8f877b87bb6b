/*
 * Groups the font colour, layout and data-to-show wizards, added in that order by the constructor,
 * under one parent entry whose outline text is Template Settings.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Web.UI;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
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
