/*
 * Writes fixed text or a link into a page element once, at construction, through the shared
 * TemplateDataChanged instance. The three constructors differ only in the defaults they fill in
 * before the one push.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class UpdateNonBindableElement
    {
        ElementType _etype;
        string _htmlTag;
        string _htmlData;
        TemplateDataChanged _updateWeb;
        LinkType _lType;
        LinkStyle _lStyle;

        public UpdateNonBindableElement(ElementType etype,string htmlTag,string html, LinkType lType, LinkStyle lStyle)
        {
            UpdateNonBindableElementInternal(etype, htmlTag, html, lType, lStyle);
        }

        /// <summary>
        /// Plain content: the link type and link style default to None.
        /// </summary>
        public UpdateNonBindableElement(ElementType etype,string tag, string data)
        {
            UpdateNonBindableElementInternal(etype, tag, data, LinkType.None, LinkStyle.None);
        }

        /// <summary>
        /// Tag only: the content is the empty string, and the link type and style are None.
        /// </summary>
        public UpdateNonBindableElement(ElementType etype, string tag)
        {
            UpdateNonBindableElementInternal(etype, tag, String.Empty, LinkType.None, LinkStyle.None);
        }

        void UpdateNonBindableElementInternal(ElementType etype, string tag, string data, LinkType ltype, LinkStyle lstyle)
        {
            _etype = etype;
            _htmlTag = tag;
            _htmlData = data;
            _lType = ltype;
            _lStyle = lstyle;

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        void Update()
        {
            _updateWeb.UpdateWebSite(_etype, _htmlTag, _htmlData,_lType,_lStyle);
        }
    }
}
