/*
 * Picks an HTML format for a page element from the number of pictures a dog has. It reapplies that
 * format whenever the picture relationship changes. The constructor subscribes and pushes once,
 * and Dispose detaches the handler.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class UpdateBindableHtmlElementFormat : IDisposable
    {
        ElementType _etype;
        string _htmlTag;
        TemplateDataChanged _updateWeb;
        MultiRelationship<Dog,DogPicture> _bindableFieldList;
        GetDogImageFormatList _dogFormatList;

        public UpdateBindableHtmlElementFormat(ElementType etype, string htmlTag, MultiRelationship<Dog,DogPicture> bindFieldList,GetDogImageFormatList dogFormat)
        {
            _etype = etype;
            _htmlTag = htmlTag;
            _bindableFieldList = bindFieldList;
            _dogFormatList = dogFormat;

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
            // The current picture count selects the format; for example, a dog with 3 pictures
            // gets whatever the lookup returns for 3.
            HtmlDogFormat currentFormat = _dogFormatList(_bindableFieldList.Count);

            // A null format for this count skips the push, so the element keeps its previous
            // format.
            if (currentFormat == null)
            {
                return;
            }

            // No parent element is requested: the create flag is false and the parent id is null.
            _updateWeb.UpdateWebSite(_etype, _htmlTag, currentFormat, false, null);
            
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
