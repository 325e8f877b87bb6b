/*
 * Defines the font wizard for menu entries that are not selected, shown as Non-Selected Menu in
 * the outline. Its first step is a MenuFontWizardStep built on this wizard's Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class MenuFontWizard : FontWizard
    {
        public MenuFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override IWizardStep GetFirstStep()
        {
            return new MenuFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Non-Selected Menu"; }
        }
    }
}
