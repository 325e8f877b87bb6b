namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using BusinessLogic;

    /// <summary>
    /// Right Hand Side Journal page event handler
    /// </summary>
    public class NewsPageClickHandler : NewsPageWizardHandler
    {
        /// <summary>
        /// Constructor for the News Page Click Handler
        /// </summary>
        /// <param name="wiz">IWizard, not used - Wizard Handlers doesn't 
        /// use IWizard</param>
        public NewsPageClickHandler(IWizard wiz)
            : base(wiz) { }

        /// <summary>
        /// Does this equal another Wizard Handler
        /// </summary>
        /// <param name="iPageHandler">Wizard Handler to compare against</param>
        /// <returns>true: equals false: wizard handler passed in doesn't equal
        /// this handler</returns>
        public override bool Equals(IPageHandler iPageHandler)
        {
            // Only another click handler compares equal; a plain news page handler does not.
            if ((iPageHandler == null) || (!(iPageHandler is NewsPageClickHandler)))
            {
                return false;
            }

            return true;
        }
    }
}
