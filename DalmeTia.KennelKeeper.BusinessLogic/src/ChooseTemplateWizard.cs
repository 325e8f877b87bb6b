/*
 * A one-step wizard that selects the website template. It keeps no state; each GetFirstStep call
 * returns a new ChooseTemplateWizardStep.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that selects the website's template.
    /// </summary>
    public sealed class ChooseTemplateWizard : LeafWizard
    {
        public ChooseTemplateWizard()
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new ChooseTemplateWizardStep();
        }

        public override string OutlineText
        {
            get { return "Website Template"; }
        }
    }
}
