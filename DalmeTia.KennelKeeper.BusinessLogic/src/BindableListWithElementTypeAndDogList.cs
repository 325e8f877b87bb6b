/*
 * Turns a bindable dictionary of entities into a formatted dog list on a page element and keeps it
 * current. When a dictionary is given, construction subscribes to its ItemAdded and ItemRemoved
 * events and to each member's changes, then pushes once. Member changes are watched through each
 * entity's Changed event, or through the RegisterDog delegate with Register and UnRegister when
 * that delegate is supplied. Every add, remove or member change reruns Update, which rebuilds the
 * whole entry list and writes it to the shared TemplateDataChanged parameters. Dispose undoes
 * these subscriptions.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableListWithElementTypeAndDogList<TChild> : IDisposable where TChild : Entity<TChild>, new()
    {
        TemplateDataChanged _updateWeb;
        IBindableDictionary<Guid,TChild> _bindableList;
        FormatPreviewInfo<TChild> _formatPreviewWithGuid;
        ElementType _etype;
        RegisterDog<TChild> _subscribeDogChange;
        /// <summary>
        /// Optional source of an entry placed ahead of the members; whether it is set decides how
        /// SelectedDogIndex is written.
        /// </summary>
        AddFirstDogInCategory _addCurrentDog;
        DogListWebsiteInfo _dogListDetails;

        /// <summary>
        /// Callback handed to the RegisterDog delegate, used in place of BindableList_ItemChanged
        /// when that delegate is set.
        /// </summary>
        void DogChangeinMemberList(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Shared initialiser for the three constructors, which differ only in passing null for the
        /// RegisterDog delegate, the add-first delegate, or both.
        /// </summary>
        void BindableListElements(IBindableDictionary<Guid, TChild> bindList,FormatPreviewInfo<TChild> fpreview, RegisterDog<TChild> subscribeDogChange,AddFirstDogInCategory addFirstDog, ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            _bindableList = bindList;
            _formatPreviewWithGuid = fpreview;
            _etype = etype;
            _subscribeDogChange = subscribeDogChange;
            _addCurrentDog = addFirstDog;
            _dogListDetails = dogListDetails;

            // A null dictionary leaves the object inert: no subscriptions, no page push, and
            // _updateWeb unset.
            if(_bindableList==null)
            {
               return;
            }
            RegisterItemsInCollection();

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        public BindableListWithElementTypeAndDogList(IBindableDictionary<Guid,TChild> bindList, FormatPreviewInfo<TChild> fpreview,RegisterDog<TChild> subscribeDogChange,AddFirstDogInCategory addFirstDog, ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            BindableListElements(bindList, fpreview, subscribeDogChange, addFirstDog, etype, dogListDetails);
        }
        public BindableListWithElementTypeAndDogList(IBindableDictionary<Guid, TChild> bindList, FormatPreviewInfo<TChild> fpreview, RegisterDog<TChild> subscribeDogChange, ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            BindableListElements(bindList, fpreview, subscribeDogChange, null, etype, dogListDetails);
        }
        public BindableListWithElementTypeAndDogList(IBindableDictionary<Guid, TChild> bindList, FormatPreviewInfo<TChild> fpreview,ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            BindableListElements(bindList, fpreview, null, null, etype, dogListDetails);
        }

        /// <summary>
        /// Applies one registration mode to every current member. The route, direct Changed event
        /// or RegisterDog delegate, depends on whether the delegate is null. Since the delegate is
        /// set once at construction, registering and unregistering use the same route.
        /// </summary>
        void PerformRegistrationTypeOnDogMembers(RegistrationType rtype)
        {
            
            if(_subscribeDogChange==null)
            {
                foreach (TChild e in _bindableList.Values)
                {
                    if (rtype == RegistrationType.Register)
                    {
                        e.Changed += new System.EventHandler<DalmeTia.KennelKeeper.DataModel.EntityEventArgs<TChild>>(this.BindableList_ItemChanged);
                    }
                    else if (rtype == RegistrationType.UnRegister)
                    {
                        e.Changed -= new System.EventHandler<DalmeTia.KennelKeeper.DataModel.EntityEventArgs<TChild>>(this.BindableList_ItemChanged);
                    }
                }
            }
            else
            {
                foreach (TChild e in _bindableList.Values)
                {
                    _subscribeDogChange(e, this.DogChangeinMemberList, rtype);    
                }
            }
        }

        void UnregisterItemsInCollection()
        {
            _bindableList.ItemAdded -= new EventHandler<DalmeTia.KennelKeeper.Binding.Collections.AddItemEventArgs<Guid, TChild>>(this.BindableList_ItemAdded);
            _bindableList.ItemRemoved -= new EventHandler<DalmeTia.KennelKeeper.Binding.Collections.RemoveItemEventArgs<Guid, TChild>>(BindableList_ItemRemoved);

            PerformRegistrationTypeOnDogMembers(RegistrationType.UnRegister);
        }
        void RegisterItemsInCollection()
        {
            _bindableList.ItemAdded += new EventHandler<DalmeTia.KennelKeeper.Binding.Collections.AddItemEventArgs<Guid, TChild>>(this.BindableList_ItemAdded);
            _bindableList.ItemRemoved += new EventHandler<DalmeTia.KennelKeeper.Binding.Collections.RemoveItemEventArgs<Guid, TChild>>(BindableList_ItemRemoved);

            PerformRegistrationTypeOnDogMembers(RegistrationType.Register);
        }

        void BindableList_ItemRemoved(object sender, EventArgs e)
        {
            // Only RemoveItemEventArgs carry the removed item; other argument types return without
            // a refresh.
            RemoveItemEventArgs<Guid, TChild> item = e as RemoveItemEventArgs<Guid, TChild>;
            if (item == null)
            {
                return;
            }
            // Only the removed member is detached here, because it is no longer in Values for a
            // later sweep to reach.
            if(_subscribeDogChange ==null)
            {
                item.Item.Value.Changed -= new System.EventHandler<DalmeTia.KennelKeeper.DataModel.EntityEventArgs<TChild>>(this.BindableList_ItemChanged);
            }
            else
            {
                _subscribeDogChange(item.Item.Value, this.DogChangeinMemberList, RegistrationType.UnRegister);
            }
            
            Update();
        }

        void BindableList_ItemAdded(object sender, EventArgs e)
        {
            // Unregistering every member and then registering every member gives the new item a
            // handler. Existing members end up with one handler each rather than two.
            PerformRegistrationTypeOnDogMembers(RegistrationType.UnRegister);
            PerformRegistrationTypeOnDogMembers(RegistrationType.Register);

            Update();
        }

        void BindableList_ItemChanged(object sender, EventArgs e)
        {
            Update();
        }

        /// <summary>
        /// Builds the entries in order: the optional first entry, then each member the formatter
        /// maps to a non-null entry. For example, a first entry plus three members, one of which
        /// formats to null, gives three entries and SelectedDogIndex 0.
        /// </summary>
        void Update()
        {
            List<BasicDogInfoContainer> lmem = new List<BasicDogInfoContainer>();
            BasicDogInfoContainer tinfo = null;

            if (_addCurrentDog!=null)
            {
                if((tinfo=_addCurrentDog())!=null)
                {
                    lmem.Add(tinfo);
                    // Index 0 points at the first entry just inserted ahead of the members.
                    _dogListDetails.SelectedDogIndex = 0;
                }
            }
            else
            {
                // -1 is written only when there is no add-first delegate. If the delegate exists
                // but returns null, the index keeps its previous value.
                _dogListDetails.SelectedDogIndex = -1;
            }
            if (_formatPreviewWithGuid != null)
            {
                foreach (TChild e in _bindableList.Values)
                {
                    tinfo = _formatPreviewWithGuid(e, e.Id);

                    if (tinfo != null)
                    {
                        lmem.Add(tinfo);
                    }
                }
            }
            // Same id choice as for the parents list: TitleId when it is non-empty, else
            // DogListId.
            _updateWeb.UpdateWebPageParameters.Id = (String.IsNullOrEmpty(_dogListDetails.TitleId)) ? _dogListDetails.DogListId : _dogListDetails.TitleId;
            _updateWeb.UpdateWebPageParameters.DogListWebsiteDetails = _dogListDetails;
            _updateWeb.UpdateWebPageParameters.Element = _etype;
            _updateWeb.UpdateWebPageParameters.BasicDogInfoList = lmem;
            
            _updateWeb.TemplateInfoChanged();
        }

        /// <summary>
        /// Unregisters left over event handlers for garbage collection.
        /// </summary>
        public void Dispose()
        {
            // Detaches the dictionary events, and each current member's handler, through the same
            // route used to register them.
            UnregisterItemsInCollection();            
        }
    }
}
