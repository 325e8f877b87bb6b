/*
 * Shows the history page by navigating to history.html and refreshing the
 * CatTemplateUserSpecificWebSiteSettings that it shares with the news and links handlers, then
 * disposes those settings when events are unregistered. It holds no entity and keeps no bound
 * elements of its own.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class HistoryPageWizardHandler : DefaultPageHandler, IPageHandler
    {
        public HistoryPageWizardHandler(IWizard wiz)
        {
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            updateWeb.GoToUrl("history.html");
            CatTemplateUserSpecificWebSiteSettings.Update(); 

            return DisplayWebPageResult.UpdateWindow;
        }

        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();
        }

        public override void Update()
        {
            // Do not do anything here as no display information is maintained.
        }

        public override void SetEntity(IEntity e)
        {
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            throw new NotImplementedException();
        }

        public override string UploadFileName
        {
            // Matches the target of the "menuHistory" item set up by
            // KennelInformationWizardHandler.Update.
            get { return "MENU.history.html"; }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Equality depends only on type, so any HistoryPageWizardHandler, including a
            // subclass, counts as equal.
            if (iPageHandler == null || !(iPageHandler is HistoryPageWizardHandler))
            {
                return false;
            }

            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }   
}
