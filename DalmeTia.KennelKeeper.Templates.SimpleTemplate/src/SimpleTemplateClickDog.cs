/*
 * Handles a click on a dog in the preview. It creates a dog wizard handler, gives it the dog
 * stored under the clicked GUID, and forwards any click data as a picture query.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class SimpleTemplateClickDog:IClickHandler
    {
        private IWizardFactory wizardFactory;

        public SimpleTemplateClickDog(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandler Members
        
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler pageHandler = wizardFactory.CreateDogWizardHandler();
            pageHandler.SetEntity(DataStore.Dogs.Entities[clickArgs.GUID]);

            // Null or empty data sends no query.
            if(clickArgs.Data != null && !clickArgs.Data.Equals(String.Empty))
            {
                // The first character of Data is dropped before the rest becomes the picture
                // query.
                QueryInfoData infoData = new QueryInfoData(QueryType._PICTURE, clickArgs.Data.Substring(1), clickArgs.UploadMode);
                pageHandler.QueryInfo(infoData);
            }

            return pageHandler;
        }

        #endregion
    }
}
