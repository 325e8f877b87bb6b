/*
 * Builds the wizard page that chooses which dog details appear on the generated website. The
 * body's six check boxes are each bound to their own Show setting on the shared static settings
 * object, and one tip explains the page.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class DataToShowWizardStep : WizardStep
    {
        public override string Title
        {
            get { return "Select the data to be shown on the website"; }
        }

        public override WizardBody GetWizardBody()
        {
            // Every call creates a new body, so the binds below always attach to fresh controls.
            DataToShowWizardBody dataToShowWizardBody = new DataToShowWizardBody();

            // Each check box is paired with the like-named Show field of
            // CategorizedTemplateDataStore.WebSiteSettings. A new option needs both a check box on
            // DataToShowWizardBody and a matching bind here.
            dataToShowWizardBody.ShowOwnersBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowOwners));

            dataToShowWizardBody.ShowBreedersBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowBreeders));

            dataToShowWizardBody.ShowDobBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowDob));

            dataToShowWizardBody.ShowDodBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowDod));

            dataToShowWizardBody.ShowOffspringBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowOffspring));

            dataToShowWizardBody.ShowParentsBindableCheckBox.Bind(new BindableCheckBoxSettings(CategorizedTemplateDataStore.WebSiteSettings.ShowParents));

            return dataToShowWizardBody;
        }

        public override List<Tip> Tips
        {
            get
            {
                // Each read of Tips builds a new list, so a caller that changes the list does not
                // affect later reads.
                return new List<Tip>()
                {
                    new Tip("What does the data to be shown on website settings control?",
                        "<p>The data to be shown on website settings control which information is to be shown on the website. These settings are applied " +
                        "to all the pages.</p>")
                };
            }
        }
    }
}
