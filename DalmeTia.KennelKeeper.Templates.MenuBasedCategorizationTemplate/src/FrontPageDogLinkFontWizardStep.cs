/*
 * Configures a font step for links in the front page text. It binds the base step to the
 * FrontPageDogLink font, color and size fields of the given settings object, and supplies an
 * opaque default color and a Calibri default font.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class FrontPageDogLinkFontWizardStep : FontWizardStep
   {

      public FrontPageDogLinkFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the links in the front page text"; }
      }

      /// <summary>
      /// These getters go through Entity on every access, so they always reflect the object the
      /// base step was constructed with.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.FrontPageDogLinkFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.FrontPageDogLinkFontColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.FrontPageDogLinkFontSize; }
      }

      protected override Color DefaultColor
      {
         // The three-argument FromArgb sets alpha to 255, and a new Color value is returned per
         // read.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Size and style are copied from baseFont and only the family is replaced; for example,
         // 12pt underline gives Calibri 12pt underline.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<BusinessLogic.Tip> Tips
      {
         get
         {
            // Each read of this property returns a freshly built one-item list.
            return new List<BusinessLogic.Tip> {
               new BusinessLogic.Tip("What do the front page link settings control?",
                  "<p>The front page link settings control the color, size and font of any links in the front page text. These settings only affect the front page.</p>"
               )
            };
         }
      }

      #endregion
   }
}
