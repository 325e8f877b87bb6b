/*
 * Builds the page for choosing which dog data the website shows. It reuses the background body,
 * hides that body's color combo box and binds its six check boxes. Each box is bound to its own
 * field of the static settings store, which the background step also reads. No settings object is
 * passed in, so every binding goes through MenuBasedCategorizationDataStore.WebSiteSettings.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class DataToShowWizardStep : WizardStep
   {
      public DataToShowWizardStep()
      {
      }

      public override string Title
      {
         get { return "Select the data to be shown on the website"; }
      }

      public override WizardBody GetWizardBody()
      {
         BackgroundWizardBody result = new BackgroundWizardBody();
         // This step asks only for the check boxes of that body.
         result.BackgroundColorLabeledBindableComboBox.Visible = false;

         // Each box gets its own settings wrapper around a single field. The combo box is never
         // bound in this step and is only hidden, so changing its visibility above would expose an
         // unbound control.
         result.ShowOwnersBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowOwners));
         result.ShowBreedersBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowBreeders));
         result.ShowDobBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowDob));
         result.ShowDodBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowDod));
         result.ShowOffspringBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowOffspring));
         result.ShowParentsBindableCheckBox.Bind(new BindableCheckBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.ShowParents));

         return result;
      }

      #region TipsContainerChild Members

      /// <summary>
      /// A new single-tip list is created on each read of this property.
      /// </summary>
      public override List<BusinessLogic.Tip> Tips
      {
         get
         {
            return new List<BusinessLogic.Tip> {
               new BusinessLogic.Tip("What does the data to be shown on website settings control?",
                  "<p>The data to be shown on website settings control which information is to be shown on the website. These settings are applied to all the pages.</p>"
               )
            };
         }
      }

      #endregion
   }
}
