/*
 * Wizard step for the site background color: it builds a body whose labeled color combo box is
 * bound to a setting, and supplies one help tip.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class BackgroundWizardStep : WizardStep
    {
        public BackgroundWizardStep()
        {
        }

        public override string Title
        {
            get { return "Select the settings for the website background"; }
        }

        public override WizardBody GetWizardBody()
        {
            BackgroundWizardBody body = new BackgroundWizardBody();
            // Binds to the static SimpleTemplateDataStore settings rather than a passed-in entity;
            // the fallback color is given as RGB components.
            body.BackgroundColorLabeledBindableComboBox.Bind(
                new LabeledBindableComboBoxSettings(
                    new ColorBindableComboBoxSettings(
                        SimpleTemplateDataStore.WebSiteSettings.BackgroundColor,
                        System.Drawing.Color.FromArgb(243, 236, 196))));

            return body;
        }

        public override List<Tip> Tips
        {
            get
            {
                // Built fresh on each get, so changing the returned list affects no other caller.
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What does the background color setting control?", "<p>The background color setting controls the color of the background. These settings affect all pages.</p>"));

                return tips;
            }
        }
    }
}
