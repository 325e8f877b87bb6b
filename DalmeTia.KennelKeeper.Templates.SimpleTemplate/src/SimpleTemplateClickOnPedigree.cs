/*
 * Handles a click on a pedigree entry. It searches all dogs for the clicked GUID and, on a match,
 * returns a pedigree handler set to that dog.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateClickOnPedigree:IClickHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateClickOnPedigree(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandler Members

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            // Stays null when no dog's Id matches, so the caller receives null.
            IPageHandler pageHandler=null;

            // Scans every dog and compares Ids, stopping at the first match.
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                if (dog.Id.Equals(clickArgs.GUID))
                {
                    pageHandler = wizardFactory.CreatePedigreePageWizardHandler();
                    pageHandler.SetEntity(dog);
                    break;
                }
                
            }
            return pageHandler;
        }

        #endregion
    }
}
