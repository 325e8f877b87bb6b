/*
 * Previews the kennel start page. The constructor captures the stored kennel information, then
 * DisplayWebPage opens null_startup.html and binds the kennel name and the front-page HTML from
 * the website settings. UnRegisterEvents disposes both bindings, so it needs DisplayWebPage to
 * have run first. The page uploads as index.html, and queries are not supported.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class NullTemplateStartupWizardHandler : DefaultPageHandler
    {
        private DalmeTia.KennelKeeper.DataModel.KennelInformation kennelInfo;

        #region BindableElement Fields

        private BindableElement<string> _kennelname;
        private BindableElement<string> _frontPageHtml;

        #endregion      

        public NullTemplateStartupWizardHandler()
        {
            kennelInfo = DataStore.KennelInformation;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("null_startup.html");
            _kennelname = new BindableElement<string>(ElementType.Paragraph, "kennelname", kennelInfo.KennelName);
            // The front-page text comes from DataStore.WebSiteSettings, not from kennelInfo, and
            // it is bound with DataType.HTML.
            _frontPageHtml = new BindableElement<string>(ElementType.Span, "FrontPageInfo", DataStore.WebSiteSettings.FrontPageHtml, false, String.Empty, DataType.HTML);

            return DisplayWebPageResult.Result_OK;
        }

        public override void UnRegisterEvents()
        {

            _kennelname.Dispose();
            _frontPageHtml.Dispose();
        }

        public override void Update()
        {

        }

        public override void SetEntity(IEntity e)
        {
            // The as cast yields null for any entity that is not KennelInformation, and GetEntity
            // then returns null.
            kennelInfo = e as KennelInformation;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotSupportedException();
        }

        public override string UploadFileName
        {
            get { return "index.html"; }
        }

        public override IEntity GetEntity()
        {
            return kennelInfo;
        }

        /// <summary>
        /// Any two startup handlers count as equal, whatever kennel information each one holds.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)        
        {
            if (iPageHandler == null || !(iPageHandler is NullTemplateStartupWizardHandler))
                return false;

            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
