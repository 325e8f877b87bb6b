/*
 * Turns a click on a dog into a pedigree page handler for that dog by scanning the store for a
 * matching id. A handler is created only on a match, so an id that no dog has yields null.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class CatTemplateClickOnPedigree : IClickHandler 
    {
        private IWizardFactory wizardFactory;
        public CatTemplateClickOnPedigree(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler wizardPageHandler = null;
            foreach (Dog d in DataStore.Dogs.Entities.Values)
            {
                if (d.Id.Equals(clickArgs.GUID))
                {
                    wizardPageHandler = wizardFactory.CreatePedigreePageWizardHandler();
                    wizardPageHandler.SetEntity(d);
                    break;
                }
            }
            return wizardPageHandler;
        }
    }
}
