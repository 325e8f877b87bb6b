/*
 * Builds the wizard page for the website background color. It creates a new body, binds the body's
 * color combo box to the background color setting with a dark gray fallback, and supplies one help
 * tip.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Drawing;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class BackgroundWizardStep : WizardStep
    {
        public override string Title
        {
            get { return "Select the settings for the website background"; }
        }

        public override WizardBody GetWizardBody()
        {
            BackgroundWizardBody backgroundWizardBody = new BackgroundWizardBody();

            // The setting is read from the static CategorizedTemplateDataStore.WebSiteSettings,
            // not from an entity passed in, so this step always edits that one shared object.
            // Color.FromArgb(55, 55, 55) is handed to the color settings as the default color.
            backgroundWizardBody.BackgroundColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.BackgroundColor, Color.FromArgb(55, 55, 55))));

            return backgroundWizardBody;
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip("What does the background color setting control?",
                        "<p>The background color setting controls the color of the background. These settings affect all pages.</p>")
                };
            }
        }
    }
}
