/*
 * Edits the menu's alignment by handing the entity's MenuAlignment field to the
 * AlignmentWizardStep base. The base uses that field to bind its enum combo box.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class MenuAlignmentWizardStep : AlignmentWizardStep
    {
        public MenuAlignmentWizardStep(CategorizedTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the alignment for the menu"; }
        }

        /// <summary>
        /// Must return the field itself, not a copy of its value, so that selections in the combo
        /// box are written back to the entity.
        /// </summary>
        protected override BindableField<Alignment> Alignment
        {
            get { return Entity.MenuAlignment; }
        }

        /// <summary>
        /// Replaces the base class tip with one worded specifically for this step.
        /// </summary>
        public override List<DalmeTia.KennelKeeper.BusinessLogic.Tip> Tips
        {
            get
            {
                return new List<DalmeTia.KennelKeeper.BusinessLogic.Tip>(new DalmeTia.KennelKeeper.BusinessLogic.Tip[]{
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What does the menu alignment setting control?", "<p>The menu alignment setting controls left, center or right justification of the menu. This is applied to all pages.</p>")});
            }
        }
    }
}
