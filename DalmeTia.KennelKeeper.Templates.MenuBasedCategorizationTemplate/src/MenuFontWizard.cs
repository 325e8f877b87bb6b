/*
 * Ties the "Menu" outline entry to a menu font step. The settings object goes to the base font
 * wizard, and each new step receives that wizard's Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class MenuFontWizard : FontWizard
   {
      public MenuFontWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Menu"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new MenuFontWizardStep(this.Entity);
      }

   }
}
