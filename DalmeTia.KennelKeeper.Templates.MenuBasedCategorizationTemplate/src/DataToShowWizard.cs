/*
 * Defines a single-step wizard: its outline label is "Data to Show", and each call for its first
 * step returns a newly created DataToShowWizardStep.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class DataToShowWizard : LeafWizard
    {
        public override IWizardStep GetFirstStep()
        {
            return new DataToShowWizardStep();
        }

        public override string OutlineText
        { get { return "Data to Show"; } }
    }
}
