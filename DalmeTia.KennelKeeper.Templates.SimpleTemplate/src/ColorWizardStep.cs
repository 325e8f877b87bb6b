/*
 * Builds the wizard page for picking one settings color. A derived step supplies the bound color
 * field and its fallback color, and GetWizardBody wires both into the combo box of a new
 * ColorWizardBody.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public abstract class ColorWizardStep : EntityWizardStep<SimpleTemplateWebSiteSettings>
    {
        protected abstract BindableField<SimpleTemplateWebSiteSettings.Color> FontColor { get; }
        protected abstract Color DefaultColor { get; }

        public ColorWizardStep(SimpleTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        /// <summary>
        /// A new body is built on each call, so each call binds a fresh combo box to the same
        /// FontColor field.
        /// </summary>
        public override WizardBody GetWizardBody()
        {
            var wizardBody = new ColorWizardBody();

            wizardBody.FontColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings(FontColor, DefaultColor)));
            
            return wizardBody;
        }
    }
}
