/*
 * Registers a leaf wizard titled "Background" in the outline, which starts from a new
 * BackgroundWizardStep each time its first step is requested.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class BackgroundWizard : LeafWizard
    {
        public BackgroundWizard()
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new BackgroundWizardStep();
        }

        public override string OutlineText
        {
            get
            {
                return "Background";
            }
        }
    }
}
