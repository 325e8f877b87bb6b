namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using BusinessLogic;

    /// <summary>
    /// Right Hand Side Journal page wizard
    /// </summary>
    public class CatTemplateNewsPageWizard : IWizardHandler
    {
        /// <summary>
        /// Wizard factory for this wizard
        /// </summary>
        private IWizardFactory wizardFactory;

        /// <summary>
        /// This is used to store the factory that creates the page handlers
        /// </summary>
        /// <param name="wizardFactory">Factory object</param>
        public CatTemplateNewsPageWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        /// <summary>
        /// this returns the IPageHandler based upon what leaf wizard is clicked
        /// </summary>
        /// <param name="CurrentActiveLeafWizard">ILeafWizard, ative wizard selected</param>
        /// <returns>IPageHandler</returns>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // The active leaf is ignored; every news leaf uses the same handler.
            return wizardFactory.CreateNewsPageWizardHandler();
        }
    }
}
