/*
 * Configures a font step for links on the dog page. It binds the base step to the DogLink font,
 * color and size fields of the settings object from the constructor, and supplies an opaque
 * default color and a Calibri default font.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class DogLinkFontWizardStep : FontWizardStep
   {

      public DogLinkFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the dog page links"; }
      }

      /// <summary>
      /// Read from Entity on each access with no local copy. These names include "Font" in the
      /// color and size fields, unlike the category link fields.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.DogLinkFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.DogLinkFontColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.DogLinkFontSize; }
      }

      protected override Color DefaultColor
      {
         // The three-argument FromArgb gives alpha 255. This is the same value as the category
         // link and front page link defaults.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Keeps baseFont's size and style and swaps only the family; for example, 11pt regular
         // gives Calibri 11pt regular.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<Tip> Tips
      {
         get
         {
            // The single-entry list is rebuilt on every get, so callers never share an instance.
            return new List<Tip> {
               new Tip("What do the dog page link settings control?",
                  "<p>The dog page link settings control the link color, size and font. These settings only affect the parents, offspring and pedigree links on the dog page.</p>"
               )
            };
         }
      }

      #endregion
   }
}
