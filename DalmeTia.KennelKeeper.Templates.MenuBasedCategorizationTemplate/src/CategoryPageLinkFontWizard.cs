/*
 * Ties the "Category Links" outline entry to the category-page link font step. The settings object
 * from the constructor goes to the base wizard, and each new step receives the base wizard's
 * Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class CategoryPageLinkFontWizard : FontWizard
   {
      public CategoryPageLinkFontWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Category Links"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new CategoryPageLinkFontWizardStep(this.Entity);
      }

   }
}
