/*
 * Leaf wizard for the site background: each GetFirstStep call returns a new BackgroundWizardStep,
 * and the outline lists it as Background.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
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
            get { return "Background"; }
        }
    }
}
