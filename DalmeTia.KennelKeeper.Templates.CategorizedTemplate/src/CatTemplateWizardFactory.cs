/*
 * Builds the page handlers for the categorized template, with one method per page or settings
 * screen. Each method constructs a new handler on every call and passes it the single IWizard
 * given to the constructor, so all handlers from one factory share that wizard. The click handlers
 * and the delete-dog wizard in this template get their handlers through an IWizardFactory such as
 * this one.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateWizardFactory : IWizardFactory
    {
        /// <summary>
        /// Stored as given, without a null check; every handler this factory creates receives this
        /// same reference.
        /// </summary>
        private IWizard wiz;
        public CatTemplateWizardFactory (IWizard wiz)
        {
            this.wiz = wiz;
        }
        
        #region IWizardFactory Members

        public IPageHandler CreateStartPageWizardHandler()
        {
            return new StartPageWizardHandler(wiz);
        }

        public IPageHandler CreateDogWizardHandler()
        {
            return new AddDogWizardHandler(wiz);
        }

        public IPageHandler CreateDogNameAndGenderHandler()
        {
            return new DogNameAndGenderHandler(wiz);
        }

        public IPageHandler CreateCategoryListWizardHandler()
        {
            return new CategoryListWizardHandler(wiz);
        }

        public IPageHandler CreateWebSiteSettingsWizardHandler()
        {
            return new WebSiteSettingsWizardHandler(wiz);
        }

        public IPageHandler CreateWebSiteSettingsStartPageWizardHandler()
        {
            return new WebSiteSettingsStartPageWizardHandler(wiz);
        }

        public IPageHandler CreateWebSiteSettingsCategoryListWizardHandler()
        {
            return new WebSiteSettingsCategoryListWizardHandler(wiz);
        }

        public IPageHandler CreateWebSiteSettingsPedigreeWizardHandler()
        {
            return new WebSiteSettingsPedigreeWizardHandler(wiz);
        }

        public IPageHandler CreateWebSiteSettingsJournalWizardHandler()
        {
            return new WebSiteSettingsJournalWizardHandler(wiz);
        }

        public IPageHandler CreateKennelInformationWizardHandler()
        {
            return new KennelInformationWizardHandler(wiz);
        }

        public IPageHandler CreateNewsPageWizardHandler()
        {
            return new NewsPageWizardHandler(wiz);
        }

        /// <summary>
        /// Unlike CreateNewsPageWizardHandler above, this returns the news page click handler; the
        /// news click handler in this template calls this method.
        /// </summary>
        public IPageHandler CreateNewsPageClickHandler()
        {
            return new NewsPageClickHandler(wiz);
        }

        public IPageHandler CreateLinksPageWizardHandler()
        {
            return new LinksPageWizardHandler(wiz);
        }

        public IPageHandler CreateHistoryPageWizardHandler()
        {
            return new HistoryPageWizardHandler(wiz);
        }

        public IPageHandler CreatePedigreePageWizardHandler()
        {
            return new PedigreePageWizardHandler(wiz);
        }
        #endregion
    }
}
