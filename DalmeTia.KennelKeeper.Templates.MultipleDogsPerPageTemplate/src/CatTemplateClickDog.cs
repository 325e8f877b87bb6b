/*
 * Turns a click on a dog into a dog wizard page handler. A new handler from the factory is given
 * either the dog with the clicked id or, for the dummy category id, the first dog found whose
 * category has no child. If the click carries a non-empty anchor id, the handler also receives an
 * anchor-id query built from that id's string form.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class CatTemplateClickDog : IClickHandler
    {
        private IWizardFactory wizardFactory;
        public CatTemplateClickDog(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            Dog dog = null;
            bool isDummyGUID = false;
            if (clickArgs.GUID.Equals(DummyCategory.GetDummyGuid()))
                isDummyGUID = true;

            IPageHandler wizardPageHandler = wizardFactory.CreateDogWizardHandler();

           if(isDummyGUID)
           {
               // The first match in the store's enumeration order wins. If every dog has a
               // category child, dog stays null and null is passed to SetEntity.
               foreach (Dog d in DataStore.Dogs.Entities.Values)
               {
                   if (d.Category.Child == null)
                   {
                       dog = d;
                       break;
                   }
               }
           }
           else
           {
               dog = DataStore.Dogs.Entities[clickArgs.GUID];
           }
           wizardPageHandler.SetEntity(dog);

           if (clickArgs.AnchorGUID != Guid.Empty)
           {
               QueryInfoData qInfoToPageHandler = new QueryInfoData(QueryType.AnchorId, clickArgs.AnchorGUID.ToString(), false);
               wizardPageHandler.QueryInfo(qInfoToPageHandler);
           }
                
            return wizardPageHandler;
        }
    }
}
