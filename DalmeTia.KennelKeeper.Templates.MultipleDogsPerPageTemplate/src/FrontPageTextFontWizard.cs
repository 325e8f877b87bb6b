using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    /// <summary>
    /// Font wizard for the front page text of a multiple-dogs-per-page site; the whole wizard
    /// starts from a single step bound to the same settings entity.
    /// </summary>
    public sealed class FrontPageTextFontWizard : FontWizard
    {
        #region Constructor
        /// <summary>
        /// Creates an instance of FrontPageTextFontWizard.
        /// </summary>
        /// <param name="entity">Generic entity that the wizard will be associated with.</param>
		public FrontPageTextFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity)
            : base(entity)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the first IWizardStep.
        /// </summary>
        /// <returns>Returns the first IWizardStep (FrontPageTextFontWizardStep).</returns>
		public override IWizardStep GetFirstStep()
        {
            // Each call builds a new step, so no step state is carried over between runs of the
            // wizard.
            return new FrontPageTextFontWizardStep(this.Entity);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the Outline Text to use in the display for the FrontPageTextFontWizard.
        /// </summary>
        public override string OutlineText
        {
            get { return "Front Page Text"; }
        }
        #endregion
    }
}
