/*
 * Configures a font step for the title in the right sidebar pane. It binds the base step to the
 * Sidebar font, color and size fields of the settings object passed in, and supplies an opaque
 * default color and a default font that keeps the base size and style.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class SidebarFontWizardStep : FontWizardStep
   {

      public SidebarFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) :
         base(entity)
      {
      }

      public override string Title
      {
         get { return "Select the settings for the title on the right pane"; }
      }

      /// <summary>
      /// Each getter returns a field of Entity fresh on every call, so nothing here needs
      /// refreshing if the entity's fields change.
      /// </summary>
      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
      {
         get { return this.Entity.SidebarFont; }
      }

      protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
      {
         get { return this.Entity.SidebarFontColor; }
      }

      protected override BindableField<int> FontSize
      {
         get { return this.Entity.SidebarFontSize; }
      }

      protected override Color DefaultColor
      {
         // The three-argument FromArgb gives alpha 255, and a new value is made on every get.
         get { return Color.FromArgb(198, 89, 43); }
      }

      protected override Font CreateDefaultFont(Font baseFont)
      {
         // Only the family is replaced with Calibri; a 13pt italic base font stays 13pt italic.
         return new Font("Calibri", baseFont.Size, baseFont.Style);
      }

      #region TipsContainerChild Members

      public override List<Tip> Tips
      {
         get
         {
            // A single-tip list is newly created for every read.
            return new List<Tip> {
               new Tip("What do the title on the right pane settings control?",
                  "<p>The title on the right pane settings control the color, size and font of the title on the right sidebar pane. These settings affect all pages.</p>"
               )
            };
         }
      }

      #endregion
   }
}
