/*
 * Mirrors one bindable field into several page elements at once. The constructor copies the tag
 * list, subscribes to ValueChanged and runs Update once. Each Update formats the value once,
 * through the optional formatter or ToString, and sends the same string for every tag with the
 * same element type to the shared TemplateDataChanged instance. Dispose detaches the handler.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableMultiElement<T> :
        IDisposable
    {
        private List<String> _htmlTag;
        private TemplateDataChanged _updateWeb;
        private IBindableField<T> _bindableField;
        private FormatHtml<T> _formatHtml;
        private ElementType _etype;

        public BindableMultiElement(ElementType etype, List<String> tag, IBindableField<T> bindField, FormatHtml<T> formatHtml)
        {
            InitializeBindingElement(etype, tag, bindField, formatHtml);
        }
        public BindableMultiElement(ElementType etype, List<String> tag, IBindableField<T> bindField)
        {
            InitializeBindingElement(etype, tag, bindField, null);
        }

        private void InitializeBindingElement(ElementType etype, List<String> tag, IBindableField<T> bindField, FormatHtml<T> formatHtml)
        {
            // A copy is taken, so later changes to the caller's list do not change which tags
            // receive updates.
            _htmlTag = new List<String>(tag);
            _bindableField = bindField;
            _formatHtml = formatHtml;
            _etype = etype;

            // Make sure the property is not null
            if (bindField == null)
            {
                // A null field leaves the tags stored, but nothing is subscribed and no first
                // update is sent.
                return;
            }

            // Register the item changed event to the bindable dictionary
            _bindableField.ValueChanged += this.BindableField_ValueChanged;

            _updateWeb = TemplateDataChanged.getInstance();
            Update();
        }

        void BindableField_ValueChanged(object sender, EventArgs e)
        {
            Update();
        }

        private void Update()
        {
            String tmpStr;
            if (_formatHtml == null)
            {
                try
                {
                    // A null Value, or a ToString that throws, gives an empty string, which is
                    // still sent to every tag.
                    tmpStr = _bindableField.Value.ToString();
                }
                catch
                {
                    tmpStr = "";
                }
            }
            else
            {
                tmpStr = _formatHtml(_bindableField.Value);
            }

            // An empty tag list means nothing is sent; duplicate tags receive the same text more
            // than once.
            foreach (String tag in _htmlTag)
            {
                _updateWeb.UpdateWebSite(_etype, tag, tmpStr);
            }
        }

        /// The IDisposable interface requires us to write this method
        /// to clean up our registered events.
        public void Dispose()
        {
            // Unregister all the events
            _bindableField.ValueChanged -= this.BindableField_ValueChanged;
        }
    }
}
