namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using System;
    using BusinessLogic;

    /// <summary>
    /// Kennel Information Wizard handler
    /// </summary>
    public class CatTemplateKennelInformationWizard : IWizardHandler
    {
        /// <summary>
        /// Factory that creates the page handlers
        /// </summary>
        private IWizardFactory wizardFactory;

        /// <summary>
        /// Constructor for the Kennel Information Wizard Handler
        /// </summary>
        /// <param name="wizardFactory">Object that create the Wizard instances</param>
        public CatTemplateKennelInformationWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        /// <summary>
        /// Returns a object that inhertited IPageHandler, based upon what leaf wizard
        /// was active when calling this method.
        /// </summary>
        /// <param name="CurrentActiveLeafWizard">ILeafWizard Object, the current
        /// leaf being used in the wizard</param>
        /// <returns>IPageHandler, with the object to handle the website file that we
        /// have asked for.</returns>
        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // The active leaf is ignored; every kennel leaf uses the same handler.
            return wizardFactory.CreateKennelInformationWizardHandler();
        }
    }
}
