/*
 * Wraps a wizard factory passed in at construction. Whatever leaf wizard is handed in,
 * ProcessLeafWizard ignores it and returns a new start-page handler from that factory.
 */
using DalmeTia.KennelKeeper.BusinessLogic;


namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class CatTemplateStartWizard : IWizardHandler
    {
        #region Variables and Constructor
        IWizardFactory wizardFactory;

        public CatTemplateStartWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        
        #endregion

        #region IWizardHandler Members
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateStartPageWizardHandler();
        }
        #endregion
    }


}
