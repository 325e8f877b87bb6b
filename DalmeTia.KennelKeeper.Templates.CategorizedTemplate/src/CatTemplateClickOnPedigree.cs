/*
 * Opens the pedigree page for a clicked dog. It scans the stored dogs for the one whose Id equals
 * the click's GUID and binds a new pedigree page handler to it, or returns null when no dog has
 * that Id.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickOnPedigree  : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickOnPedigree(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandler Members

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler iWiz = null;
            foreach( Dog dog in DataStore.Dogs.Entities.Values)
            {
                if(dog.Id.Equals(clickArgs.GUID))
                {
                     iWiz = wizardFactory.CreatePedigreePageWizardHandler();
                     iWiz.SetEntity(dog);
                        break;
                }
            }

            return iWiz;
        }

        #endregion
    }
}
