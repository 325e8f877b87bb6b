/*
 * Shows the members belonging to whatever entity a template relationship currently points at. The
 * constructor subscribes to the relationship's Changed event and to the global dog store's add and
 * remove events, caches the current selection and builds the list. A selection change always
 * rebuilds. A dog added or removed rebuilds only when the UpdateBindableListRequired delegate
 * returns true for the current selection and that dog. Each rebuild fetches the members and
 * replaces the inner BindableListWithElementTypeAndDogList, which formats them and pushes them to
 * the page.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableTemplateList<TChild, TParent> : IDisposable where TChild : Entity<TChild>, new()
                                                                      where TParent : Entity<TParent>, new()
    {
        IBindableDictionary<Guid,TChild> _bindableList;
        /// <summary>
        /// Cached template child, used both to fetch members and for the relevance check; it is
        /// refreshed only in Template_Changed.
        /// </summary>
        TParent _currentSelectionInTemplate;
        RetrieveMembersOfTemplate<TParent,TChild> _getMembers;
        SingleRelationship<TChild, TParent> _template;
        FormatPreviewInfo<TChild> _formatPreviewWithGuid;
        ElementType _etype;
        RegisterDog<TChild> _subscribeDogChange; 
        AddFirstDogInCategory _addCurrentDog;
        BindableListWithElementTypeAndDogList<TChild> _bindableListWithElementTypeAndDogList;
        UpdateBindableListRequired<TParent> _updateBindingListRequired;
        DogListWebsiteInfo _dogListDetails;

        public BindableTemplateList(SingleRelationship<TChild,TParent> template    
                                    , RetrieveMembersOfTemplate<TParent, TChild> getMembers
                                    , UpdateBindableListRequired<TParent> updateBindingListRequired 
                                    , FormatPreviewInfo<TChild> fpreview 
                                    , RegisterDog<TChild> subscribeDogChange     
                                    , AddFirstDogInCategory addFirstDog                                
                                    , ElementType etype, DogListWebsiteInfo dogListDetails )
        {
            _getMembers = getMembers;
            _template = template;
            _formatPreviewWithGuid = fpreview;
            _etype = etype;
            _subscribeDogChange = subscribeDogChange;
            _addCurrentDog = addFirstDog;
            _bindableListWithElementTypeAndDogList = null;
            _updateBindingListRequired = updateBindingListRequired;
            _dogListDetails = dogListDetails;

            // Without a template relationship nothing is subscribed or built.
            if (_template == null)
            {
                return;
            }

            _template.Changed += new System.EventHandler<EventArgs>(this.Template_Changed);

            _currentSelectionInTemplate = _template.Child;

            // Listens to the store of all dogs, not to the members dictionary, so dogs entering or
            // leaving the selection's membership can trigger a rebuild.
            DataStore.Dogs.Entities.ItemAdded += new EventHandler<AddItemEventArgs<Guid, Dog>>(UpdateNewMembersInBindingList);
            DataStore.Dogs.Entities.ItemRemoved += new EventHandler<RemoveItemEventArgs<Guid, Dog>>(UpdateDeletedMembersInBindingList);

            Update();
        }

        void UpdateNewMembersInBindingList(object sender, AddItemEventArgs<Guid, Dog> e)
        {
                // The delegate filters store changes, so a dog it judges unrelated to the current
                // selection causes no rebuild.
                if (_updateBindingListRequired(_currentSelectionInTemplate, e.Item.Value))
                {
                    Update();
                }
        }

        void UpdateDeletedMembersInBindingList(object sender, RemoveItemEventArgs<Guid, Dog> e)
        {
            if (_updateBindingListRequired(_currentSelectionInTemplate, e.Item.Value))
            {
                Update();
            }
        }

        void Template_Changed(object sender, EventArgs e)
        {
            // The cache is updated before Update so that members are fetched for the new
            // selection.
            _currentSelectionInTemplate = _template.Child;
            Update();
        }

        void Update()
        {
            
            _bindableList = _getMembers(_currentSelectionInTemplate);
            
            // The old inner list is disposed first, so its handlers on the previous members
            // dictionary stop firing.
            if (_bindableListWithElementTypeAndDogList != null)
            {
                _bindableListWithElementTypeAndDogList.Dispose();

            }
            _bindableListWithElementTypeAndDogList = new BindableListWithElementTypeAndDogList<TChild>(_bindableList, _formatPreviewWithGuid, _subscribeDogChange, _addCurrentDog, _etype,_dogListDetails);


        }

        /// <summary>
        /// Unregisters left over event handlers for garbage collection.
        /// </summary>
        public void Dispose()
        {
            // Undoes what the constructor and the last Update set up: the inner list, both store
            // handlers and the template handler.
            if (_bindableListWithElementTypeAndDogList != null)
            {
                _bindableListWithElementTypeAndDogList.Dispose();
            }
            DataStore.Dogs.Entities.ItemAdded -= new EventHandler<AddItemEventArgs<Guid, Dog>>(UpdateNewMembersInBindingList);
            DataStore.Dogs.Entities.ItemRemoved -= new EventHandler<RemoveItemEventArgs<Guid, Dog>>(UpdateDeletedMembersInBindingList);
            _template.Changed -= new System.EventHandler<EventArgs>(Template_Changed);
        }
    }
}
