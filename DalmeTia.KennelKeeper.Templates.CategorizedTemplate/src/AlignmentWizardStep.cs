/*
 * Provides an abstract wizard step that shows a single combo box listing the Alignment enum values
 * and binds it to a settings field chosen by a subclass. The subclass decides which alignment on
 * the site settings entity is edited. The base builds the body and supplies a general
 * menu-alignment tip that subclasses may replace.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public abstract class AlignmentWizardStep : EntityWizardStep<CategorizedTemplateWebSiteSettings>
    {
        public AlignmentWizardStep(CategorizedTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override WizardBody GetWizardBody()
        {
            AlignmentWizardBody wizardBody = new AlignmentWizardBody();

            // The combo box reads and writes through the BindableField returned by the abstract
            // Alignment property, so a subclass's getter runs while the body is built.
            wizardBody.AlignmentLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
                new BindableComboBoxSettings(new EnumComboBoxList<DalmeTia.KennelKeeper.DataModel.Alignment>(false), Alignment)));

            return wizardBody;
        }

        protected abstract BindableField<Alignment> Alignment { get; }

        /// <summary>
        /// Each read builds a new list; MenuAlignmentWizardStep overrides this, so its users see
        /// its own tip instead.
        /// </summary>
        public override List<DalmeTia.KennelKeeper.BusinessLogic.Tip> Tips
        {
            get
            {
                return new List<DalmeTia.KennelKeeper.BusinessLogic.Tip>(new DalmeTia.KennelKeeper.BusinessLogic.Tip[]{
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What does the menu alignment settings control?", "<p>The menu on the webpage can be left, center or right justified. These settings affect all pages.</p>")});
            }
        }
    }
}
