/*
 * Defines a leaf wizard named Background in the outline. Its first step is a new
 * BackgroundWizardStep, built without a settings entity.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class BackgroundWizard : LeafWizard
    {
        public BackgroundWizard() { }
        
        public override IWizardStep GetFirstStep()
        {
            return new BackgroundWizardStep();
        }

        public override string OutlineText
        {
            get { return "Background"; }
        }
    }
}
