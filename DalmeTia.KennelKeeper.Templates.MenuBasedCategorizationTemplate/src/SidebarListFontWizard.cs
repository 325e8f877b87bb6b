/*
 * Ties the "Sidebar List Links" outline entry to a sidebar list font step. The constructor's
 * settings object goes to the base wizard, and its Entity is handed to each new step.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class SidebarListFontWizard : FontWizard
   {
      public SidebarListFontWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Sidebar List Links"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new SidebarListFontWizardStep(this.Entity);
      }

   }
}
