/*
 * Ties the "Menu" outline entry to a menu alignment step. The constructor's settings object goes
 * to the base alignment wizard, and every new step gets its Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class MenuAlignmentWizard : AlignmentWizard
   {
      public MenuAlignmentWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Menu"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new MenuAlignmentWizardStep(this.Entity);
      }

   }
}
