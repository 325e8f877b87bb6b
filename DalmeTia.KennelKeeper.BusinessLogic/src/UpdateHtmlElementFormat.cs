/*
 * Applies an HTML format, or addresses an element to create under a parent, once at construction
 * through the shared TemplateDataChanged instance. Nothing is watched afterwards, so a later
 * change needs a new instance.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Implements the observer pattern for formatting page elements using some HtmlDogFormat. 
    /// It can either create a new page element or update the contents of an existing one.
    /// </summary>
    public class UpdateHtmlElementFormat
    {
        ElementType _etype;
        string _htmlTag;
        TemplateDataChanged _updateWeb;
        HtmlDogFormat _dogFormat;
        bool _createElement;
        string _parentId;

        /// <summary>
        /// Formats an existing element: the create flag is false and the parent id is the empty
        /// string.
        /// </summary>
        public UpdateHtmlElementFormat(ElementType etype, string htmlTag, HtmlDogFormat dogFormat)
        {
            UpdateHtmlElementFormatInternal(etype, htmlTag, dogFormat, false,String.Empty);
        }

        /// <summary>
        /// Passes a null format together with the create flag and the parent id.
        /// </summary>
        public UpdateHtmlElementFormat(ElementType etype, string htmlId, bool createElement, string parentId)
        {
            UpdateHtmlElementFormatInternal(etype, htmlId, null,createElement,parentId);
        }
        void UpdateHtmlElementFormatInternal(ElementType etype, string tag, HtmlDogFormat dogFormat, bool createElement, string parentId)
        {
            _etype = etype;
            _htmlTag = tag;
            _dogFormat = dogFormat;
            _createElement = createElement;
            _parentId = parentId;

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        void Update()
        {
            _updateWeb.UpdateWebSite(_etype,_htmlTag,_dogFormat,_createElement,_parentId);
        }
    }
}
