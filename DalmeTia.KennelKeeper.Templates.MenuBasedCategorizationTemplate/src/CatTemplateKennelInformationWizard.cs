/*
 * Maps the active wizard step to a page handler for kennel information, using the wizard factory
 * passed to the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CatTemplateKennelInformationWizard : IWizardHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateKennelInformationWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        #region IWizardHandler Members

        /// <summary>
        /// The leaf wizard argument is never read, so every step, null included, gets whatever the
        /// factory's kennel information method returns.
        /// </summary>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            return wizardFactory.CreateKennelInformationWizardHandler();
        }

        #endregion
    }
}
