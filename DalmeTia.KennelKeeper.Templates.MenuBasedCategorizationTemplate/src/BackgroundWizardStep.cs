/*
 * Builds the page for choosing the website background color by binding one combo box on a
 * background body to the background color field of the static settings store. Unlike the font
 * steps, it takes no settings object in its constructor and reads
 * MenuBasedCategorizationDataStore.WebSiteSettings directly. That store and this body type are
 * also used by the data-to-show step.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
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
         BackgroundWizardBody result = new BackgroundWizardBody();

         // The color field is wrapped first in color settings and then in labeled settings before
         // binding. The three-argument FromArgb gives an opaque default color with alpha 255.
         result.BackgroundColorLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(new ColorBindableComboBoxSettings(MenuBasedCategorizationDataStore.WebSiteSettings.BackgroundColor, System.Drawing.Color.FromArgb(168, 71, 25))));

         return result;
      }

      #region TipsContainerChild Members

      public override List<BusinessLogic.Tip> Tips
      {
         get
         {
            return new List<BusinessLogic.Tip> {
               new BusinessLogic.Tip("What does the background color setting control?",
                  "<p>The background color setting controls the color of the background. These settings affect all pages.</p>"
               )
            };
         }
      }

      #endregion
   }
}
