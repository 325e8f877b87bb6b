/*
 * Handles a click on a dog by looking the dog up in DataStore.Dogs by the click's GUID and
 * previewing it.
 */
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.BusinessLogic
{
   public class NullTemplateClickDog : IClickHandler
    {
       public NullTemplateClickDog()
       {
 
       }

       public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
       {
           return new AddDogWizardNullHandler(DataStore.Dogs.Entities[clickArgs.GUID]);
       }
    }
}
