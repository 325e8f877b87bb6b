/*
 * Defines the "Template Settings" parent wizard that groups three child wizards. Each child is
 * created here with no settings object, unlike the font wizards, which take one.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class WebSiteSettingsWizard : ParentWizard
   {
      public WebSiteSettingsWizard()
      {
         this.Children.Add(new FontColorWizard());
         this.Children.Add(new LayoutWizard());
         this.Children.Add(new DataToShowWizard());
      }

      public override string OutlineText
      {
         get { return "Template Settings"; }
      }

   }
}
