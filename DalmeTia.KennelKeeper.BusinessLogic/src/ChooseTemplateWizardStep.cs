/*
 * Lists the template records in DataStore.Templates and binds the selected row to
 * DataStore.WebSiteSettings.SelectedTemplate. The item list and the list settings are built
 * together on first read of BindableListViewSettings, and they are disposed together. Each row is
 * labelled with the loaded template's DisplayName, or with the record's ClassName when no template
 * is returned for it. The step has no filter body and no add link.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the templates registered in the data file; the selected row is the website's
    /// selected template.
    /// </summary>
    public sealed class ChooseTemplateWizardStep : ChooseFromListWizardStep, IDisposable
    {
        /// <summary>
        /// Set in the same branch as _templateItems, so when one is non-null the other is too.
        /// </summary>
        private SingleRelationshipBindableListViewSettings<WebSiteSettings, TemplateData> _templateListViewSettings;
        /// <summary>
        /// Kept so that Dispose can release it; the list settings do not get it back to dispose.
        /// </summary>
        private DictionaryBindableListViewItemList<Guid, TemplateData> _templateItems;
        private bool _disposed;

        public ChooseTemplateWizardStep()
            : base(ChooseFromListWizardStep.CreateChooseItemFromListTip("template", false, false))
        {
        }

        public override string Title
        {
            get { return "Choose the template for your website"; }
        }

        protected override BindableListViewSettings BindableListViewSettings
        {
            get
            {
                if (_templateListViewSettings == null)
                {
                    // The delegate runs for each template entry. The cast to IBindableField gives
                    // both branches of the conditional a shared type. ClassName is used as the
                    // record's own field, while DisplayName is copied into a new fixed field when
                    // the row is built.
                    _templateItems = new DictionaryBindableListViewItemList<Guid, TemplateData>(
                        DataStore.Templates.Entities,
                        delegate(KeyValuePair<Guid, TemplateData> keyValuePair)
                        {
                            // A loaded template shows its own name; one whose plug-in is missing
                            // shows its class name.
                            ITemplate template = ApplicationController.GetTemplateForTemplateData(keyValuePair.Value);
                            return new BindableListViewItem(keyValuePair.Value, template == null
                                ? (DalmeTia.KennelKeeper.Binding.IBindableField)keyValuePair.Value.ClassName
                                : new DalmeTia.KennelKeeper.Binding.BindableField<string>(template.DisplayName));
                        });
                    // The child delegate gives the reverse side of the link: the WebSiteSettings
                    // reached from a TemplateData.
                    _templateListViewSettings = new SingleRelationshipBindableListViewSettings<WebSiteSettings, TemplateData>(
                        DataStore.WebSiteSettings.SelectedTemplate,
                        new BindableListViewColumn[] { new BindableListViewColumn("Template") },
                        _templateItems,
                        delegate(TemplateData child) { return child.WebSiteSettings; },
                        0);
                }
                return _templateListViewSettings;
            }
        }

        protected override ListFilterBody GetListFilterBody()
        {
            // Returns null, so no filter controls are built for templates.
            return null;
        }

        protected override bool HideAddLinkLabel
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                if (_templateListViewSettings != null)
                {
                    _templateListViewSettings.Dispose();
                    // The items are disposed inside the same null check, because they were created
                    // alongside the settings.
                    _templateItems.Dispose();
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
    }
}
