/*
 * Defines a leaf wizard shown as "Background" in the outline; each call for its first step builds
 * a new background-color step.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
   public sealed class BackgroundWizard : LeafWizard
   {
      public BackgroundWizard()
      {
      }

      public override string OutlineText
      {
         get { return "Background"; }
      }

      public override IWizardStep GetFirstStep()
      {
         return new BackgroundWizardStep();
      }
   }
}
