/*
 * Two wizard steps that each build a BackgroundWizardBody and bind some of its controls to fields
 * of the template's web-site settings. They read those fields from the static
 * MultipleDogsPerPageTemplateDataStore rather than from an entity handed to the step.
 * DataToShowWizardStep hides the colour box and binds the six show/hide check boxes, while
 * BackgroundWizardStep binds only the background colour box. Each Tips getter builds a fresh
 * one-item list on every read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public sealed class DataToShowWizardStep : WizardStep {
        public DataToShowWizardStep() {
        }

        public override string Title { get { return "Select the data to be shown on the website"; } }

        public override WizardBody GetWizardBody() {
            // The shared background body holds the check boxes; its colour box is not used here.
            var wizardBody = new BackgroundWizardBody();
            wizardBody.BackgroundColorLabeledBindableComboBox.Visible = false;

            // Each binding goes through MultipleDogsPerPageTemplateDataStore.WebSiteSettings, so
            // RegisterDataStores must have run and a settings entity must exist before this body
            // is built. That getter returns null when the store is empty.
            wizardBody.ShowOwnersBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOwners));
            wizardBody.ShowBreedersBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowBreeders));
            wizardBody.ShowDobBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDob));
            wizardBody.ShowDodBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDod));
            wizardBody.ShowOffspringBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOffspring));
            wizardBody.ShowParentsBindableCheckBox.Bind(new BindableCheckBoxSettings(MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowParents));

            return wizardBody;
        }


        public override System.Collections.Generic.List<Tip> Tips { get { return new System.Collections.Generic.List<Tip>(new Tip[] { new Tip("What does the data to be shown on website settings control?", "<p>The data to be shown on website settings control which information is to be shown on the website. These settings are applied to all the pages.</p>") }); } }
    }

    public sealed class BackgroundWizardStep : WizardStep {
        public BackgroundWizardStep() { }

        public override String Title { get { return "Select the settings for the website background"; } }

        /// <summary>
        /// Reuses the same body type as DataToShowWizardStep but binds only the colour box; the
        /// check boxes are left unbound here.
        /// </summary>
        public override WizardBody GetWizardBody() {
            var wizardBody = new BackgroundWizardBody();

            // The grey FromArgb(194, 194, 194) is handed to ColorBindableComboBoxSettings next to
            // the bound field, in the same position where the font steps pass their DefaultColor.
            wizardBody.BackgroundColorLabeledBindableComboBox.Bind
            (
                new LabeledBindableComboBoxSettings(
                    new ColorBindableComboBoxSettings
                    (
                        MultipleDogsPerPageTemplateDataStore.WebSiteSettings.BackgroundColor,
                        Color.FromArgb(194, 194, 194)
                    )
                )
            );

            return wizardBody;
        }


        public override System.Collections.Generic.List<Tip> Tips { get { return new System.Collections.Generic.List<Tip>(new Tip[] { new Tip("What does the background color setting control?", "<p>The background color setting controls the color of the background. These settings affect all pages.</p>") }); } }
    }

}
