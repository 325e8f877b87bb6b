/*
 * A one-step wizard branch that always starts with a new DataToShowWizardStep and is shown in the
 * outline as "Data to Show".
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class DataToShowWizard : LeafWizard
    {
        public override IWizardStep GetFirstStep()
        {
            return new DataToShowWizardStep();
        }

        public override string OutlineText
        {
            get { return "Data to Show"; }
        }
    }
}
