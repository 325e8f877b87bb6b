/*
 * Defines an entity with a class name, an optional template version and a link to one
 * WebSiteSettings record, each bound in the constructor to a named column. ClassName starts as an
 * empty string and TemplateVersion as null. The relationship name "TemplateDataWebSiteSettings" is
 * also the column that EntityDataStore reads and writes the linked Id through.
 */
using System;
namespace DalmeTia.KennelKeeper.DataModel
{
    public class TemplateData : Entity<TemplateData>
    {
        private DatabaseBindableField<string> _className;
        private DatabaseBindableField<int?> _templateVersion;
        private SingleRelationship<TemplateData, WebSiteSettings> _webSiteSettings;

        public TemplateData()
        {
            _className = CreateDatabaseBindableField<string>(string.Empty, "ClassName");
            _templateVersion = CreateDatabaseBindableField<Nullable<int>>(null, "TemplateVersion");
            // This link and WebSiteSettings.SelectedTemplate join the same two types from opposite
            // sides, each through its own column.
            _webSiteSettings = CreateSingleRelationship<WebSiteSettings>("TemplateDataWebSiteSettings");
        }

        public Binding.BindableField<string> ClassName
        {
            get
            {
                return _className;
            }
        }

        public Binding.BindableField<Nullable<int>> TemplateVersion
        {
            get
            {
                return _templateVersion;
            }
        }

        public SingleRelationship<TemplateData, WebSiteSettings> WebSiteSettings
        {
            get
            {
                return _webSiteSettings;
            }
        }
    }
}
