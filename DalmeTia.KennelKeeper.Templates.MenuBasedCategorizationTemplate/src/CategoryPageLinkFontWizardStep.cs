/*
 * Configures a font step for the links on the category page. Its overrides point the base step at
 * three fields of the settings object (font, color and size) and supply a default color and a
 * default font for it.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class CategoryPageLinkFontWizardStep : FontWizardStep
   {
      public CategoryPageLinkFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the category page links"; }
      }

      /// <summary>
      /// These three getters read the CategoryLink fields from the entity given to the constructor
      /// on every access and keep no copy. Note that the color and size fields here lack the "Font"
      /// part that the dog link fields carry.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.CategoryLinkFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.CategoryLinkColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.CategoryLinkSize; }
      }

      protected override Color DefaultColor
      {
         // The three-argument FromArgb yields an opaque color with alpha 255, and a new value is
         // returned on each read.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Keeps the size and style of the given font and changes only the family to Calibri; for
         // example, a 10pt bold base font gives Calibri 10pt bold.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<BusinessLogic.Tip> Tips
      {
         get
         {
            // A new one-item list is built on every read, so a caller that changes it does not
            // affect later reads.
            return new List<BusinessLogic.Tip> {
               new BusinessLogic.Tip("What do the category page links setting control?",
                  "<p>The category page link settings control the color, size and font for the links in each category. These settings only affect the category page.</p>"
               )
            };
         }
      }

      #endregion
   }
}
