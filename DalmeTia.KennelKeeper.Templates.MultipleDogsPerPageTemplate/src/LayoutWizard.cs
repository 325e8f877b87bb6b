/*
 * Parent wizard shown as Layout in the outline that groups child wizards; its constructor adds one
 * child, a title alignment wizard.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class LayoutWizard : ParentWizard
    {
        public LayoutWizard()
        {
            // Reads the template's shared website settings at construction time and hands that
            // entity to the child.
            MultipleDogsPerPageTemplateWebSiteSettings entity = MultipleDogsPerPageTemplateDataStore.WebSiteSettings;
            Children.Add (new TitleAlignmentWizard (entity));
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
