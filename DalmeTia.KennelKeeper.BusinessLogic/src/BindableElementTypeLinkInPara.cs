/*
 * Keeps one piece of web page text in step with a bindable field, rendered as a link paragraph.
 * The constructor stores the settings, subscribes to the field's ValueChanged and runs Update
 * once; each later change runs Update again. Update builds a string, either through the optional
 * formatter or as value and guid, and sends it to the shared TemplateDataChanged instance under
 * the stored tag with the link type and style. A marker in the text switches the output to a plain
 * paragraph. Dispose detaches the handler.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableElementTypeLinkInPara<T> :
        IDisposable
    {
        private String _htmlTag;
        private TemplateDataChanged _updateWeb;
        private IBindableField<T> _bindableField;
        private FormatHtmlWithGuid<T> _formatHtml;
        private Guid _guid;
        private LinkType _linkType;
        private LinkStyle _linkStyle;

        public BindableElementTypeLinkInPara(String tag, IBindableField<T> bindField, Guid guid, FormatHtmlWithGuid<T> formatHtmlWithGuid, LinkType lType, LinkStyle lStyle)
        {
            InitializeBindingElementTypeLinkInPara(tag, bindField, guid, formatHtmlWithGuid, lType, lStyle);
        }
        public BindableElementTypeLinkInPara(String tag, IBindableField<T> bindField, Guid guid, LinkType lType, LinkStyle lStyle)
        {
            InitializeBindingElementTypeLinkInPara(tag, bindField, guid, null, lType, lStyle);
        }
        /// <summary>
        /// Fields are set before the null check, so a null field still leaves the tag, guid,
        /// formatter, link type and style stored. In that case nothing is subscribed, _updateWeb
        /// stays unset and no first update is sent.
        /// </summary>
        private void InitializeBindingElementTypeLinkInPara(String tag, IBindableField<T> bindField, Guid guid, FormatHtmlWithGuid<T> formatHtmlWithGuid, LinkType lType, LinkStyle lStyle)
        {
            _htmlTag = tag;
            _bindableField = bindField;
            _formatHtml = formatHtmlWithGuid;
            _guid = guid;
            _linkType = lType;
            _linkStyle = lStyle;

            // Make sure the property is not null
            if (bindField == null)
            {
                return;
            }

            // Register the item changed event to the bindable dictionary
            _bindableField.ValueChanged += this.BindableField_ValueChanged;

            _updateWeb = TemplateDataChanged.getInstance();
            // Sends the current value at once, so the page does not wait for the first change.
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
                    // Without a formatter the text is the value and the guid joined by a colon. A
                    // null Value, or a ToString that throws, gives an empty string instead.
                    tmpStr = String.Format("{0}:{1}", _bindableField.Value.ToString(), _guid);
                }
                catch
                {
                    tmpStr = "";
                }
            }
            else
            {
                tmpStr = _formatHtml(_bindableField.Value, _guid);
            }

            // For example, a formatter result of "Ace:DONOTDISPLAYLINK" sends "Ace" as a plain
            // Paragraph, cut at the first colon. Any text without the marker, an empty string
            // included, goes out whole as a LinkParagraph.
            if(tmpStr.IndexOf("DONOTDISPLAYLINK") >= 0)
            {
                tmpStr = tmpStr.Substring(0, tmpStr.IndexOf(":"));
                _updateWeb.UpdateWebSite(ElementType.Paragraph, this._htmlTag, tmpStr, _linkType, _linkStyle);
            }
            else
            {
                _updateWeb.UpdateWebSite(ElementType.LinkParagraph, this._htmlTag, tmpStr, _linkType, _linkStyle);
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
