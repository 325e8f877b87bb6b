/*
 * Turns a click on a dog in the web preview into a dog wizard handler bound to that dog, and
 * passes the handler a by-name query when the click carries data.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CatTemplateClickDog : IClickHandler
    {
        private IWizardFactory wizardFactory;

        public CatTemplateClickDog(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        #region IClickHandler Members

        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler iWiz = wizardFactory.CreateDogWizardHandler();
            // The dog is found by indexing the stored dogs with the clicked GUID, so the GUID is
            // expected to be one of their keys.
            iWiz.SetEntity(DataStore.Dogs.Entities[clickArgs.GUID]);
            // Null and empty data both skip the query; otherwise everything after the first
            // character becomes the name, so data "xRex" queries "Rex".
            if(clickArgs.Data != null && !clickArgs.Data.Equals(string.Empty))
            {
                QueryInfoData qInfo = new QueryInfoData((QueryType.BYNAME), clickArgs.Data.Substring(1), clickArgs.UploadMode );
                iWiz.QueryInfo(qInfo);
            }
            return iWiz;
        }

        #endregion
    }
}
