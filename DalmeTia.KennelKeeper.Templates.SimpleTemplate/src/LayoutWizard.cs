/*
 * Builds the "Layout" section of the wizard, which holds a single child step for menu alignment.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class LayoutWizard : ParentWizard
    {
        public LayoutWizard()
        {
            // The child step edits the same settings object that the data store holds.
            SimpleTemplateWebSiteSettings entity = SimpleTemplateDataStore.WebSiteSettings;
            Children.Add(new MenuAlignmentWizard(entity));
        }


        public override string OutlineText
        {
            get { return "Layout"; }
        }
    }
}
