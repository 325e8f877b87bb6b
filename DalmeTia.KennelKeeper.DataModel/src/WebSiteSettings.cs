/*
 * Holds the front-page settings: a display style, custom HTML, the chosen template and the
 * front-page picture. The two fields are bound to named columns, and the two relationships are
 * stored in columns named after them. The style starts as SlideShow and the HTML as an empty
 * string.
 */
using DalmeTia.KennelKeeper.DataAccess;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class WebSiteSettings : Entity<WebSiteSettings>
    {
        /// <summary>
        /// Loaded back from its stored number, so SlideShow is 0, SinglePicture 1 and Custom 2.
        /// Reordering the members would change what existing rows mean.
        /// </summary>
        public enum FrontPageStyle
        {
            SlideShow,
            SinglePicture,
            Custom
        }

        private DatabaseBindableField<FrontPageStyle> _frontPageStyleSetting;
        private DatabaseBindableField<string> _frontPageHtml;
        private SingleRelationship<WebSiteSettings, TemplateData> _selectedTemplate;
        private SingleRelationship<WebSiteSettings, FrontPagePicture> _frontPagePicture;

        public WebSiteSettings()
        {
            _frontPageStyleSetting = CreateDatabaseBindableField<FrontPageStyle>(FrontPageStyle.SlideShow, "FrontPageStyleSetting");
            _frontPageHtml = CreateDatabaseBindableField<string>(string.Empty, "FrontPageHtml");
            _selectedTemplate = CreateSingleRelationship<TemplateData>("WebSiteSettingsSelectedTemplate");
            // FrontPagePicture declares WebSiteSettings as its parent type, and this link points
            // from the settings back to one picture.
            _frontPagePicture = CreateSingleRelationship<FrontPagePicture>("WebSiteSettingsFrontPagePicture");
        }

        public Binding.BindableField<FrontPageStyle> FrontPageStyleSetting
        {
            get
            {
                return _frontPageStyleSetting;
            }
        }

        public Binding.BindableField<string> FrontPageHtml
        {
            get
            {
                return _frontPageHtml;
            }
        }

        public SingleRelationship<WebSiteSettings, TemplateData> SelectedTemplate
        {
            get
            {
                return _selectedTemplate;
            }
        }

        public SingleRelationship<WebSiteSettings, FrontPagePicture> FrontPagePicture
        {
            get
            {
                return _frontPagePicture;
            }
        }
    }
}
