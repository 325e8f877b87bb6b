/*
 * Configures a font step for the dog title. It binds the base step to the DogTitle font, color and
 * size fields of the settings object it is given, and supplies an opaque default color plus a
 * default font that keeps the base size and style.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class DogTitleFontWizardStep : FontWizardStep
   {

      public DogTitleFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the dog title"; }
      }

      /// <summary>
      /// Each getter reads a field from Entity on every call, so the step edits the settings object
      /// held by the base class.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.DogTitleFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.DogTitleFontColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.DogTitleFontSize; }
      }

      protected override Color DefaultColor
      {
         // The three-argument FromArgb makes this opaque (alpha 255). It is not the same value the
         // category title step uses.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Only the family becomes Calibri; a 16pt bold base font stays 16pt bold.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<Tip> Tips
      {
         get
         {
            // A new list holding one tip is built each time the property is read.
            return new List<Tip> {
               new Tip("What do the dog title settings control?",
                  "<p>The dog title settings control the color, size and font for the dog's name. These settings only affect the dog page.</p>"
               )
            };
         }
      }

      #endregion
   }
}
