/*
 * Registers a leaf wizard titled "Data to Show" in the outline, which starts from a new
 * DataToShowWizardStep whenever its first step is requested.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class DataToShowWizard : LeafWizard
    {
        public DataToShowWizard()
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DataToShowWizardStep();
        }

        public override string OutlineText
        {
            get
            {
                return "Data to Show";
            }
        }
    }
}
