/*
 * Configures a font step for the category title on the category page. It binds the base step to
 * the CategoryTitle font, color and size fields of the settings object passed in, and supplies its
 * own default color and a Calibri default font.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class CategoryPageTitleFontWizardStep : FontWizardStep
   {

      public CategoryPageTitleFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the category title on the category page"; }
      }

      /// <summary>
      /// The fields are read from Entity each time rather than cached, so the step always works on
      /// whatever object the base class holds.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.CategoryTitleFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.CategoryTitleColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.CategoryTitleSize; }
      }

      protected override Color DefaultColor
      {
         // This default differs from the one used by the link steps, which return FromArgb(198,
         // 89, 43). With three arguments, alpha is 255.
         get { return Color.FromArgb(207, 58, 5); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Only the family changes; size and style come from baseFont. For example, 14pt italic
         // gives Calibri 14pt italic.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<Tip> Tips
      {
         get
         {
            // The tip list is created anew on each get, with a single entry.
            return new List<Tip> {
               new Tip("What do the category page title settings control?",
                  "<p>The category page title settings control the color, size and font of the category title. These settings only affect the category page.</p>"
               )
            };
         }
      }

      #endregion
   }
}
