namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    using DataModel;
    using BusinessLogic;
    using Binding;

    /// <summary>
    /// Web Site Settings Pedigree Wizard Handler
    /// </summary>
    public class WebSiteSettingsPedigreeWizardHandler : WebSiteSettingsWizardHandler
    {
        /// <summary>
        /// Constructor for the Web Site Settings Pedigree Wizard Handler
        /// </summary>
        /// <param name="wiz">IWizard, not used - Wizard Handlers doesn't 
        /// use IWizard</param>
        public WebSiteSettingsPedigreeWizardHandler(IWizard wiz)
            : base(wiz) { }

        /// <summary>
        /// Used to display the HTML file of the website
        /// </summary>
        /// <returns>DisplayWebPageResult, was display sucessful</returns>
        public override DisplayWebPageResult DisplayWebPage()
        {
            // The page is loaded first so that the bindings created by the two Update calls below
            // apply to this file.
            updateWeb.GoToUrl("websiteSettingsPedigree.htm");

            // A fresh kennel handler is built on every display, replacing any earlier one held in
            // the field.
            _kennelInformationWizardHandler = new KennelInformationWizardHandler(null);

            // Kennel name and category menu are bound before this handler's own settings, so the
            // header and menu appear on the pedigree page.
            _kennelInformationWizardHandler.Update();

            Update();

            return DisplayWebPageResult.Sucessful;
        }

        /// <summary>
        /// Does this equal another Wizard Handler
        /// </summary>
        /// <param name="iPageHandler">Wizard Handler to compare against</param>
        /// <returns>true: equals false: wizard handler passed in doesn't equal
        /// this handler</returns>
        public override bool Equals(IPageHandler iPageHandler)
        {
            // Equality is by type only: any two handlers of this exact type (or a subclass) count
            // as equal, whatever their state.
            if ((iPageHandler == null) || (!(iPageHandler is WebSiteSettingsPedigreeWizardHandler)))
            {
                return false;
            }

            return true;
        }
    }
}
