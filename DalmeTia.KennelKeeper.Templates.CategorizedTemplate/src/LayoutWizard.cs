/*
 * Groups the title and menu alignment wizards under a "Layout" parent. Both share the settings
 * entity read once from the data store, which may be null if none has been created.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class LayoutWizard : ParentWizard
    {
        public LayoutWizard()
        {
            CategorizedTemplateWebSiteSettings webSiteSettings = CategorizedTemplateDataStore.WebSiteSettings;

            Children.Add(new TitleAlignmentWizard(webSiteSettings));
            Children.Add(new MenuAlignmentWizard(webSiteSettings));
        }

        public override string OutlineText
        {
            get
            {
                return "Layout";
            }
        }
    }
}
