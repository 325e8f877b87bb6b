/*
 * Returns a fresh startup preview handler for every leaf wizard, whichever wizard or step is
 * active.
 */
using DalmeTia.KennelKeeper.DataModel;
  

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class NullTemplateStartupWizard : IWizardHandler
    {

        #region IWizardHandler Members

        public IPageHandler ProcessLeafWizard(ILeafWizard leafWiz)
        {
            return new NullTemplateStartupWizardHandler();
        }

        #endregion
    }
}
