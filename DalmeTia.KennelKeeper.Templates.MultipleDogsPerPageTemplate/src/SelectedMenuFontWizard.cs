/*
 * Defines the font wizard for the selected menu entry, shown as Selected Menu in the outline. It
 * pairs with MenuFontWizard for unselected entries, and its first step is a
 * MenuSelectedFontWizardStep built on this wizard's Entity.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class SelectedMenuFontWizard : FontWizard
    {
        public SelectedMenuFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override IWizardStep GetFirstStep()
        {
            return new MenuSelectedFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Selected Menu"; }
        }
    }
}
