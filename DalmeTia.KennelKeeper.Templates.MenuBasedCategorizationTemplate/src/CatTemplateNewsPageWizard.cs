/*
 * Maps the active wizard step to a news page handler, using the wizard factory passed to the
 * constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateNewsPageWizard : IWizardHandler 
    {
        IWizardFactory wizardFactory;

        public CatTemplateNewsPageWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IWizardHandler Members

        /// <summary>
        /// The leaf wizard argument is never read, so every step, null included, gets whatever the
        /// factory's news page method returns.
        /// </summary>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateNewsPageWizardHandler();
        }

        #endregion
    }
}
