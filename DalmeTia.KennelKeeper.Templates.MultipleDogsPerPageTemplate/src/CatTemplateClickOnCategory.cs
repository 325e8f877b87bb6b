/*
 * Turns a click on a category into a dog wizard page handler set to one dog. That dog is the first
 * one whose category child has the clicked id or, for the dummy category id, the first one with no
 * category child. If nothing matches, the handler is still created and given null.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class CatTemplateClickOnCategory : IClickHandler
    {
        private IWizardFactory wizardFactory;
        public CatTemplateClickOnCategory(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler wizardPageHandler = null; 

            bool isDummyCategory = clickArgs.GUID.Equals(DummyCategory.GetDummyGuid());
            Dog dog = null;
            foreach (Dog d in DataStore.Dogs.Entities.Values)
            {
                if (isDummyCategory && d.Category.Child == null)
                {
                    dog = d;
                    break;
                }

                // Child is checked for null before its Id is read. For a non-dummy click,
                // uncategorized dogs are then skipped instead of throwing.
                if (d.Category.Child != null && d.Category.Child.Id == clickArgs.GUID)
                {
                    dog = d;
                    break;
                }
            }
            wizardPageHandler = wizardFactory.CreateDogWizardHandler();
            wizardPageHandler.SetEntity(dog);
            return wizardPageHandler;
        }
    }
}
