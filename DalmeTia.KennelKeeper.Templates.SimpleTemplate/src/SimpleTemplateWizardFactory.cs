/*
 * Builds the page handlers that the simple template's click and wizard classes return. Every
 * Create method returns a new instance and nothing is cached. Each handler is constructed around
 * the IWizard given to this factory's constructor, so all of them share that one wizard.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateWizardFactory : IWizardFactory
    {
        #region Members

        /// <summary>
        /// The wizard handed to every handler this factory makes. It is set once in the constructor
        /// and never replaced.
        /// </summary>
        private IWizard wiz;

        #endregion

        #region Constructors
        public SimpleTemplateWizardFactory(IWizard wiz)
        {
            this.wiz = wiz;
        }

        #endregion

        #region Methods
        public IPageHandler CreateStartPageWizardHandler()
        {
            return new StartPageWizardHandler(this.wiz);
        }

        public IPageHandler CreateDogWizardHandler()
        {
            return new AddDogWizardHandler(this.wiz);
        }

        public IPageHandler CreateWebSiteSettingsWizardHandler()
        {
            return new WebSiteSettingsWizardHandler(this.wiz);
        }

        public IPageHandler CreateWebSiteSettingsStartPageWizardHandler()
        {
            return new WebSiteSettingsStartPageWizardHandler(this.wiz);
        }

        public IPageHandler CreateWebSiteSettingsJournalWizardHandler()
        {
            return new WebSiteSettingsJournalWizardHandler(this.wiz);
        }

        public IPageHandler CreateWebSiteSettingsPedigreeWizardHandler()
        {
            return new WebSiteSettingsPedigreeWizardHandler(this.wiz);
        }

		public IPageHandler CreateKennelInformationWizardHandler()
		{
			return new KennelInformationWizardHandler(this.wiz);
		}
       

        public IPageHandler CreateNewsPageWizardHandler()
        {
            return new NewsPageWizardHandler(this.wiz);
        }

        /// <summary>
        /// Of these methods, only this one builds a click handler rather than a wizard handler.
        /// SimpleTemplateClickNews calls it.
        /// </summary>
        public IPageHandler CreateNewsPageClickHandler()
        {
            return new NewsPageClickHandler(this.wiz);
        }

        public IPageHandler CreatePedigreePageWizardHandler()
        {
            return new PedigreePageWizardHandler(this.wiz);
        }

        #endregion
    }
}
