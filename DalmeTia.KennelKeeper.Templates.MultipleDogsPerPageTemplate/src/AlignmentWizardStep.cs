/*
 * Provides a wizard step that edits one alignment setting through a labeled combo box listing the
 * values of the Alignment enum. Each subclass picks the settings field to edit by supplying the
 * Alignment property. GetWizardBody ties that field to the combo box, and Tips adds one help entry
 * about where the menu sits.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public abstract class AlignmentWizardStep : EntityWizardStep<MultipleDogsPerPageTemplateWebSiteSettings> 
    {
        /// <summary>
        /// Supplied by the subclass, and read on each GetWizardBody call to decide which field the
        /// combo box is bound to.
        /// </summary>
        protected abstract BindableField<Alignment> Alignment { get; }

        public AlignmentWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override WizardBody GetWizardBody()
        {
            AlignmentWizardBody wizardBody = new AlignmentWizardBody();
            EnumComboBoxList<Alignment> alignmentComboBoxList = new EnumComboBoxList<Alignment>(false);
            // This pairs the enum list with the subclass's field. The labeled wrapper around it is
            // what the body's combo box is finally bound to.
            BindableComboBoxSettings alignmentComboBoxSettings = new BindableComboBoxSettings(alignmentComboBoxList, Alignment);
            LabeledBindableComboBoxSettings alignmentLabeledBindableComboBoxSettings = 
                new LabeledBindableComboBoxSettings(alignmentComboBoxSettings);
            wizardBody.AlignmentLabeledBindableComboBox.Bind(alignmentLabeledBindableComboBoxSettings);
            return wizardBody;
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What does the menu alignment setting control?", 
                        "<p>The menu alignment setting controls the menu location on the " +
                        "webpage. This affects all pages.</p>")
                };
            }
        }
    }
}
