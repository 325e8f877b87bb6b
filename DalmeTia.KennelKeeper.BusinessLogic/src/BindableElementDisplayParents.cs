/*
 * Shows a dog's sire and dam as a list on a page element. The constructor subscribes to the
 * Changed events of both parent relationships and pushes once. Any change to either relationship
 * reruns Update, which formats each parent and keeps the non-null results. Update then writes
 * them, with the list details, into the shared TemplateDataChanged parameters and calls
 * TemplateInfoChanged. Dispose detaches both handlers.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableElementDisplayParents<TChild,TParent> : IDisposable where TChild : Entity<TChild>, new()
                                                                              where TParent : Entity<TParent>, new()
    {
        TemplateDataChanged _updateWeb;
        SingleRelationship<TChild,TParent> _bindableSire;
        SingleRelationship<TChild,TParent> _bindableDam;
        FormatParentsList<TParent> _formatDisplayParents;
        DogListWebsiteInfo _dogListDetails;
        ElementType _etype;

        public BindableElementDisplayParents(SingleRelationship<TChild,TParent> bindSire, SingleRelationship<TChild,TParent> bindDam, FormatParentsList<TParent> fparents, ElementType etype,DogListWebsiteInfo dListDetails)
        {
            _bindableSire = bindSire;
            _bindableDam = bindDam;
            _formatDisplayParents = fparents;
            _etype = etype;
            _dogListDetails = dListDetails;

            // Both relationships are needed. If either is missing, nothing is subscribed,
            // _updateWeb stays unset and no push happens.
            if (bindSire == null || bindDam == null)
            {
                return;
            }
            RegisterItemsInCollection();

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        void RegisterItemsInCollection()
        {
            _bindableSire.Changed += new System.EventHandler<EventArgs>(BindableParent_ItemChanged);
            _bindableDam.Changed += new System.EventHandler<EventArgs>(BindableParent_ItemChanged);
           
        }

        void BindableParent_ItemChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Entries go in a fixed order, sire then dam. A dog whose sire formats to null but whose
        /// dam does not yields a single dam entry at index 0.
        /// </summary>
        void Update()
        {
            List<BasicDogInfoContainer> lmem = new List<BasicDogInfoContainer>();
            BasicDogInfoContainer tinfo = null;

            if (_formatDisplayParents != null)
            {
                if ((tinfo = _formatDisplayParents(_bindableSire.Child, ParentType.Sire)) != null)
                {
                    lmem.Add(tinfo);
                }
               
                if ((tinfo = _formatDisplayParents(_bindableDam.Child, ParentType.Dam)) != null)
                {
                    lmem.Add(tinfo);
                }
                
            }

            // The id is TitleId when it has text, otherwise DogListId; for example, an empty
            // TitleId with DogListId "list1" gives "list1".
            _updateWeb.UpdateWebPageParameters.Id = (String.IsNullOrEmpty(_dogListDetails.TitleId)) ? _dogListDetails.DogListId : _dogListDetails.TitleId;
            _updateWeb.UpdateWebPageParameters.DogListWebsiteDetails = _dogListDetails;
            _updateWeb.UpdateWebPageParameters.Element = _etype;
            // These parameters live on the shared instance, so each Update overwrites them before
            // TemplateInfoChanged is called.
            _updateWeb.UpdateWebPageParameters.BasicDogInfoList = lmem;
            
            _updateWeb.TemplateInfoChanged();
        }

        /// <summary>
        /// Unregisters left over event handlers for garbage collection.
        /// </summary>
        public void Dispose()
        {
            _bindableSire.Changed -= new System.EventHandler<EventArgs>(BindableParent_ItemChanged);
            _bindableDam.Changed -= new System.EventHandler<EventArgs>(BindableParent_ItemChanged);
        }
    }
}
