/*
 * Opens a dog wizard handler for a clicked category. It picks the first dog shown on the website
 * that belongs to that category, or null when no dog qualifies.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickOnCategory : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickOnCategory(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandler Members

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler iWiz = null;
            // The dummy category's GUID stands for dogs without a category; any other GUID is
            // compared with the Id of each dog's category.
            bool isChild = clickArgs.GUID.Equals(DummyCategory.GetDummyGuid());
            foreach( Dog dog in DataStore.Dogs.Entities.Values)
            {
                bool found = false;
                if( isChild && null == dog.Category.Child && dog.ShowOnWebsite.Value)
                {
                    found = true;
                }
                else if(null != dog.Category.Child &&  dog.Category.Child.Id == clickArgs.GUID && dog.ShowOnWebsite.Value)
                {
                    found = true;
                }
                // Only the first match in the dictionary's enumeration order gets a handler, and
                // the loop then stops.
                if(found)
                {
                     iWiz = wizardFactory.CreateDogWizardHandler();
                     iWiz.SetEntity(dog);
                        break;
                }
            }

            return iWiz;
        }

        #endregion
    }
}
