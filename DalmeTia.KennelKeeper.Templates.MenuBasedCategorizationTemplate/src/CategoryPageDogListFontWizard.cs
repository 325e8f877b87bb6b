/*
 * Ties the "Category List" outline entry to a category-page list font step. The constructor's
 * settings object goes to the base wizard, and every step created here is given that wizard's
 * Entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class CategoryPageDogListFontWizard : FontWizard
   {
      public CategoryPageDogListFontWizard(MenuBasedCategorizationWebSiteSettings entity)
         : base(entity)
      {
      }

      public override string OutlineText
      {
         get { return "Category List"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new CategoryPageDogListFontWizardStep(this.Entity);
      }

   }
}
