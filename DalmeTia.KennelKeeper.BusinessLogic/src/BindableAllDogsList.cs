/*
 * Keeps a web page dog list in step with every entity in a data store. Both constructors hand
 * their settings to one initialiser, which subscribes to the store's ItemAdded and ItemRemoved
 * events and builds the first list. Each add or remove reruns Update, which asks the members
 * delegate for a fresh bindable dictionary. Update then replaces the inner
 * BindableListWithElementTypeAndDogList, which formats the entries and pushes them to the page.
 * Dispose detaches the store handlers and the inner list.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class BindableAllDogsList<TParent> : IDisposable where TParent : Entity<TParent>, new()
    {
        /// <summary>
        /// Latest member dictionary returned by _getMembers; it is replaced on each Update and
        /// handed to the inner list.
        /// </summary>
        IBindableDictionary<Guid, TParent> _bindableList;
        RetrieveMembersOfTemplate2<TParent> _getMembers;
        EntityDataStore<TParent> _dataStore;
        FormatPreviewInfo<TParent> _formatPreviewWithGuid;
        ElementType _etype;
        RegisterDog<TParent> _subscribeDogChange;
        /// <summary>
        /// Inner list that owns the per-member subscriptions and the page push. Only one is live at
        /// a time, because the previous one is disposed before its replacement is built.
        /// </summary>
        BindableListWithElementTypeAndDogList<TParent> _bindableListWithElementTypeAndDogList;
        UpdateBindableListRequired<TParent> _updateBindingListRequired;
        DogListWebsiteInfo _dogListDetails;
        AddFirstDogInCategory _addFirstDog;
        /// <summary>
        /// Passes null for the add-first-dog delegate, so the inner list adds no leading entry and
        /// sets SelectedDogIndex to -1.
        /// </summary>
        public BindableAllDogsList(EntityDataStore<TParent> dataStore
                                    , RetrieveMembersOfTemplate2<TParent> getMembers
                                    , UpdateBindableListRequired<TParent> updateBindingListRequired
                                    , FormatPreviewInfo<TParent> fpreview
                                    , RegisterDog<TParent> subscribeDogChange
                                    , ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            BindableDogsList(dataStore, getMembers, updateBindingListRequired, fpreview, subscribeDogChange,null, etype, dogListDetails);
        }

        public BindableAllDogsList(EntityDataStore<TParent> dataStore
                                    , RetrieveMembersOfTemplate2<TParent> getMembers
                                    , UpdateBindableListRequired<TParent> updateBindingListRequired
                                    , FormatPreviewInfo<TParent> fpreview
                                    , RegisterDog<TParent> subscribeDogChange
                                    , AddFirstDogInCategory addFirstDog
                                    , ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            BindableDogsList(dataStore, getMembers, updateBindingListRequired, fpreview, subscribeDogChange, addFirstDog, etype, dogListDetails);
        }
        /// <summary>
        /// Shared initialiser for both constructors. It stores every setting before the null check,
        /// so the fields are set even when no store is given.
        /// </summary>
        void BindableDogsList(EntityDataStore<TParent> dataStore
                                    , RetrieveMembersOfTemplate2<TParent> getMembers
                                    , UpdateBindableListRequired<TParent> updateBindingListRequired
                                    , FormatPreviewInfo<TParent> fpreview
                                    , RegisterDog<TParent> subscribeDogChange
                                    , AddFirstDogInCategory addFirstDog
                                    , ElementType etype, DogListWebsiteInfo dogListDetails)
        {
            _getMembers = getMembers;
            _dataStore = dataStore;
            _formatPreviewWithGuid = fpreview;
            _etype = etype;
            _subscribeDogChange = subscribeDogChange;
            _bindableListWithElementTypeAndDogList = null;
            _updateBindingListRequired = updateBindingListRequired;
            _dogListDetails = dogListDetails;
            _addFirstDog = addFirstDog;

            // With no data store there is nothing to watch, so no events are subscribed and no
            // list is built.
            if (_dataStore == null)
            {
                return;
            }


            _dataStore.Entities.ItemAdded += new EventHandler<AddItemEventArgs<Guid, TParent>>(UpdateNewMembers);
            _dataStore.Entities.ItemRemoved += new EventHandler<RemoveItemEventArgs<Guid, TParent>>(UpdateRemoveMembers);
            
            Update();
        }

        void UpdateNewMembers(object sender, AddItemEventArgs<Guid, TParent> e)
        {
            Update();
        }

        void UpdateRemoveMembers(object sender, RemoveItemEventArgs<Guid, TParent> e)
        {
            
            Update();
        }

        void Update()
        {

            // Passes the store's full current value collection, so the result reflects the add or
            // remove that triggered this call.
            _bindableList = _getMembers(_dataStore.Entities.Values);

            // Disposing the old inner list detaches its handlers from the previous dictionary and
            // its members; otherwise the stale list would keep reacting and pushing to the page.
            if (_bindableListWithElementTypeAndDogList != null)
            {
                _bindableListWithElementTypeAndDogList.Dispose();

            }
            // The inner list's constructor pushes the formatted entries to the page at once, so
            // building it is also the refresh.
            _bindableListWithElementTypeAndDogList = new BindableListWithElementTypeAndDogList<TParent>(_bindableList, _formatPreviewWithGuid, _subscribeDogChange,_addFirstDog, _etype, _dogListDetails);


        }

        /// <summary>
        /// Unregisters left over event handlers for garbage collection.
        /// </summary>
        public void Dispose()
        {
            if (_bindableListWithElementTypeAndDogList != null)
            {
                _bindableListWithElementTypeAndDogList.Dispose();
            }
            // A new delegate over the same target and method compares equal to the subscribed one,
            // so this removes the handler added by the initialiser.
            _dataStore.Entities.ItemAdded -= new EventHandler<AddItemEventArgs<Guid, TParent>>(UpdateNewMembers);
            _dataStore.Entities.ItemRemoved -= new EventHandler<RemoveItemEventArgs<Guid, TParent>>(UpdateRemoveMembers);
        }
    }
}
