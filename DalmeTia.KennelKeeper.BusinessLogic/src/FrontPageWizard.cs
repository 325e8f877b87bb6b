using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The front page part of the website style/layout: its style, its picture and its text.
    /// </summary>
    public sealed class FrontPageWizard : ParentWizard
    {
        public FrontPageWizard()
        {
            Children.Add(new FrontPageStyleWizard());
            Children.Add(new FrontPagePictureWizard());
            Children.Add(new HtmlEditorWizard<WebSiteSettings>(DataStore.WebSiteSettings, DataStore.WebSiteSettings.FrontPageHtml, "Text", "Enter the front page text"));
        }

        public override string OutlineText
        {
            get { return "Front Page"; }
        }
    }
}
