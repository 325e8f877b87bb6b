/*
 * Applies the same count-driven formatting to a journal's pictures. It can also have the result
 * placed in a newly created parent element named by _parentId. The constructor subscribes to the
 * relationship's Changed event and pushes once. Each later change pushes again, and Dispose
 * detaches the handler.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class UpdateBindableHtmlElementFormatForJournal : IDisposable
    {
        ElementType _etype;
        string _htmlTag;
        TemplateDataChanged _updateWeb;
        MultiRelationship<Journal, JournalPicture> _bindableFieldList;
        GetDogImageFormatList _dogFormatList;
        // To create parent el containing the result of the format if required.
        bool _parentEl;
        /// <summary>
        /// Id of the parent element used when _parentEl is true; it is passed through unchanged.
        /// </summary>
        string _parentId;
        public UpdateBindableHtmlElementFormatForJournal(ElementType etype, string htmlTag, MultiRelationship<Journal, JournalPicture> bindFieldList, GetDogImageFormatList dogFormat, bool createElement, string parentId)
        {
            _etype = etype;
            _htmlTag = htmlTag;
            _bindableFieldList = bindFieldList;
            _dogFormatList = dogFormat;
            _parentEl = createElement;
            _parentId = parentId;

            // Both the relationship and the format lookup are needed; if either is missing,
            // nothing is subscribed or pushed.
            if (_bindableFieldList == null || dogFormat == null)
            {
                return;
            }

            _bindableFieldList.Changed += new System.EventHandler<EventArgs>(this.BindableList_Changed);

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        void BindableList_Changed(object sender, EventArgs e)
        {
            Update();
        }

        void Update()
        {
            // The journal's current picture count selects the format, as in the dog version.
            HtmlDogFormat currentFormat = _dogFormatList(_bindableFieldList.Count);

            // A null format for the current count skips the push, so the element keeps its
            // previous format.
            if (currentFormat == null)
            {
                return;
            }

            // Unlike the dog version, this forwards the create flag and parent id from the
            // constructor.
            _updateWeb.UpdateWebSite(_etype, _htmlTag, currentFormat, _parentEl, _parentId);

        }

        /// <summary>
        /// Unregisters left over event handlers for garbage collection.
        /// </summary>
        public void Dispose()
        {
            _bindableFieldList.Changed -= new System.EventHandler<EventArgs>(this.BindableList_Changed);

        }
    }
}
