/*
 * Ties the "Dog Text" outline entry to a body-text font step. The settings object passed to the
 * constructor goes to the base wizard, and each new step gets the base wizard's Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class BodyTextFontWizard : FontWizard
   {
      public BodyTextFontWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Dog Text"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new BodyTextFontWizardStep(this.Entity);
      }

   }
}
