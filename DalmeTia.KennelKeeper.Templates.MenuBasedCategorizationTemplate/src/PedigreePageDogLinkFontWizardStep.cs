/*
 * Configures a font step for the dogs shown on the pedigree page. It binds the base step to the
 * PedigreePageDogLink font, color and size fields of the settings object from the constructor, and
 * supplies an opaque default color and a Calibri default font. According to its tip, the color
 * field reaches only dogs that have links, while size and font reach every dog.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class PedigreePageDogLinkFontWizardStep : FontWizardStep
   {

      public PedigreePageDogLinkFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the dogs on the pedigree page"; }
      }

      /// <summary>
      /// The fields are fetched from Entity on every access, so this step holds no state beyond
      /// what the base class keeps.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.PedigreePageDogLinkFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.PedigreePageDogLinkFontColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.PedigreePageDogLinkFontSize; }
      }

      protected override Color DefaultColor
      {
         // With three arguments FromArgb sets alpha to 255; the value matches the other link
         // steps.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Copies size and style from baseFont and changes only the family, so 9pt bold becomes
         // Calibri 9pt bold.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<Tip> Tips
      {
         get
         {
            // The one-tip list is rebuilt each time the property is read.
            return new List<Tip> {
               new Tip("What do the dogs on the pedigree page settings control?",
                  "<p>The dogs on the pedigree page settings control the color, size and font of the dogs on the pedigree page. For the dogs that have links associated, the color, size and font settings are affected. For the dogs that do not have links associated, only the size and font settings are affected.</p>"
               )
            };
         }
      }

      #endregion
   }
}
