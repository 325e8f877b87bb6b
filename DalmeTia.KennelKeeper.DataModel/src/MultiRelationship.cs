using System;
using System.Collections;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.DataModel {
    /// <summary>
    /// Sorted set of children keyed by child Id. Callers can only read it; changes go through
    /// Relate and Unrelate so both sides of the link stay in step.
    /// </summary>
    public sealed class MultiRelationship<TParent, TChild>
        : Relationship<TParent, TChild>, IBindableDictionary<Guid, TChild>, IMultiRelationship
        where TParent : Entity<TParent>, new()
        where TChild : Entity<TChild>, new() {

        private Comparison<TChild> _comparison;
        private BindableDictionary<Guid, TChild> _children;

        internal MultiRelationship(
            string name,
            TParent parent,
            EventHandler<EventArgs> changingHandler,
            EventHandler<EventArgs> changedHandler,
            Comparison<TChild> comparison)
            : base(name, parent, changingHandler, changedHandler) {

            _comparison = comparison;
            // The same comparison is reused when the dictionary is rebuilt from stored ids, so the
            // order survives a reload.
            _children = new BindableDictionary<Guid, TChild>(_comparison);
        }

        private void OnAddingItem(AddItemEventArgs<Guid, TChild> e) {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot leave it null.
            var addingItem = AddingItem;
            if (addingItem != null) {
                addingItem(this, e);
            }
        }

        private void OnItemAdded(AddItemEventArgs<Guid, TChild> e) {
            var itemAdded = ItemAdded;
            if (itemAdded != null) {
                itemAdded(this, e);
            }
        }

        private void OnRemovingItem(RemoveItemEventArgs<Guid, TChild> e) {
            var removingItem = RemovingItem;
            if (removingItem != null) {
                removingItem(this, e);
            }
        }

        private void OnItemRemoved(RemoveItemEventArgs<Guid, TChild> e) {
            var itemRemoved = ItemRemoved;
            if (itemRemoved != null) {
                itemRemoved(this, e);
            }
        }
        /// <summary>
        /// Events fire in this order: AddingItem, Changing, the add, ItemAdded, Changed. AddingItem
        /// listeners still see the child absent. Relating a child already present raises nothing.
        /// </summary>
        public override void Relate(IRelationship<TChild, TParent> childRelationship) {
            TChild child = childRelationship.Parent;

            // If the child is already related, then return immediately.
            if (_children.ContainsKey(child.Id)) {
                return;
            }

            // Notify that we are about to add a child.
            OnAddingItem(new AddItemEventArgs<Guid, TChild>(child.Id, child));

            // Notify listeners that we are about to change.
            OnChanging(EventArgs.Empty);

            // Add the child.
            _children.Add(child.Id, child);
            // If the other side is also a MultiRelationship, its Relate calls back here. The add
            // above makes that call stop at the ContainsKey check; doing the add after this line
            // would recurse without end.
            childRelationship.Relate(this);

            // Notify that we have added a child.
            OnItemAdded(new AddItemEventArgs<Guid, TChild>(child.Id, child));

            // Notify listeners that we have changed.
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors Relate. An absent child raises no events.
        /// </summary>
        public override void Unrelate(IRelationship<TChild, TParent> childRelationship) {
            TChild child = childRelationship.Parent;

            // If the child is not related, then return immediately.
            if (!_children.ContainsKey(child.Id)) {
                return;
            }

            // Notify that we are about to remove a child.
            OnRemovingItem(new RemoveItemEventArgs<Guid, TChild>(child.Id, child));

            // Notify listeners that we are about to change.
            OnChanging(EventArgs.Empty);

            // Remove the child.
            _children.Remove(child.Id);
            // The remove must come before this call so the callback from the other side stops at
            // the ContainsKey check.
            childRelationship.Unrelate(this);

            // Notify that we have removed a child.
            OnItemRemoved(new RemoveItemEventArgs<Guid, TChild>(child.Id, child));

            // Notify listeners that we have changed.
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// An empty set raises no events. Changing and Changed wrap the whole pass once, though
        /// callbacks from the children may raise per-item events too.
        /// </summary>
        protected override void UnrelateAll() {
            // If there are children, then generate the event notifications.
            if (_children.Count > 0) {
                // Notify listeners that we are about to change.
                OnChanging(EventArgs.Empty);

                // Copy the list so we don't modify the underlying collection.
                var children = new List<TChild>(_children.Values);

                // Unrelate each child.
                foreach (var child in children) {
                    // Every relationship on the child with matching type arguments is asked to
                    // unrelate. For Dog to Dog that is Sire, Dam and Offspring alike, so each must
                    // ignore a parent it does not hold.
                    foreach (var relationship in child.GetRelationships()) {
                        var childRelationship = relationship as IRelationship<TChild, TParent>;
                        if (childRelationship != null) {
                            childRelationship.Unrelate(this);
                        }
                    }
                }

                // Clears any child whose side did not call back into Unrelate.
                _children.Clear();

                // Notify listeners that we have changed.
                OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Other must be the same closed type, or the cast gives null and the loop throws. Only
        /// this side changes; the children are not told.
        /// </summary>
        protected override void InitializeValue(IRelationship other) {
            // Do NOT generate events when setting initial values.

            var relationship = other as MultiRelationship<TParent, TChild>;

            _children.Clear();
            foreach (var child in relationship._children.Values) {
                _children.Add(child.Id, child);
            }
        }

        /// <summary>
        /// Removals run before additions, and each change raises its own full event sequence, so
        /// one revert can raise many Changing and Changed pairs. Only this dictionary changes; the
        /// children's relationships are not touched.
        /// </summary>
        protected override void RevertTo(IRelationship other) {
            // Generate events when reverting to an old value.

            var relationship = other as MultiRelationship<TParent, TChild>;

            // Copy the collection to iterate through it.
            var myChildrenCopy = new List<TChild>(_children.Values);

            // The loop runs over a copy because entries are removed from _children inside it.
            foreach (var child in myChildrenCopy) {
                if (!relationship._children.ContainsKey(child.Id)) {
                    // Notify that we are about to remove a child.
                    OnRemovingItem(new RemoveItemEventArgs<Guid, TChild>(child.Id, child));

                    // Notify listeners that we are about to change.
                    OnChanging(EventArgs.Empty);

                    _children.Remove(child.Id);

                    // Notify that we have removed a child.
                    OnItemRemoved(new RemoveItemEventArgs<Guid, TChild>(child.Id, child));

                    // Notify listeners that we have changed.
                    OnChanged(EventArgs.Empty);
                }
            }

            foreach (var otherChild in relationship._children.Values) {
                if (!_children.ContainsKey(otherChild.Id)) {
                    // Notify that we are about to add a child.
                    OnAddingItem(new AddItemEventArgs<Guid, TChild>(otherChild.Id, otherChild));

                    // Notify listeners that we are about to change.
                    OnChanging(EventArgs.Empty);

                    _children.Add(otherChild.Id, otherChild);

                    // Notify that we have added a child.
                    OnItemAdded(new AddItemEventArgs<Guid, TChild>(otherChild.Id, otherChild));

                    // Notify listeners that we have changed.
                    OnChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Replaces the dictionary with no events. Every id must be present in the store's
        /// Entities, or the indexer throws partway through.
        /// </summary>
        void IMultiRelationship.InitializeValue(EntityController entityController, List<Guid> childIds) {
            var childrenStore = entityController.GetEntityDataStore<TChild>();

            _children = new BindableDictionary<Guid, TChild>(childIds.Count, _comparison);
            foreach (var childId in childIds) {
                _children.Add(childId, childrenStore.Entities[childId]);
            }
        }

        List<Guid> IMultiRelationship.ChildIds {
            get {
                // A new list on each call, in the dictionary's sorted order.
                List<Guid> childIds = new List<Guid>(_children.Count);

                foreach (var child in _children.Values) {
                    childIds.Add(child.Id);
                }

                return childIds;
            }
        }



        #region Events

        private event EventHandler<EventArgs> _bulkChanging;
        private event EventHandler<EventArgs> _bulkChanged;

        event EventHandler<EventArgs> IBindableDictionary<Guid, TChild>.BulkChanging {
            add { _bulkChanging += value; }
            remove { _bulkChanging -= value; }
        }

        event EventHandler<EventArgs> IBindableDictionary<Guid, TChild>.BulkChanged {
            add { _bulkChanged += value; }
            remove { _bulkChanged -= value; }
        }

        public event EventHandler<AddItemEventArgs<Guid, TChild>> AddingItem;
        public event EventHandler<AddItemEventArgs<Guid, TChild>> ItemAdded;
        public event EventHandler<RemoveItemEventArgs<Guid, TChild>> RemovingItem;
        public event EventHandler<RemoveItemEventArgs<Guid, TChild>> ItemRemoved;

        #endregion

        #region Relationship methods

        /// <summary>
        /// Internal Add nethod. This should never be used. Instead, call TChild.Relate.
        /// </summary>
        void IDictionary<Guid, TChild>.Add(Guid key, TChild value) {
            // Mutators here and below throw so that links cannot change without the other side.
            // Use Relate and Unrelate.
            throw new NotSupportedException();
        }

        public bool ContainsKey(Guid key) {
            return _children.ContainsKey(key);
        }

        public ICollection<Guid> Keys {
            get { return _children.Keys; }
        }

        /// <summary>
        /// Internal Remove nethod. This should never be used. Instead, call TChild.Unrelate.
        /// </summary>
        bool IDictionary<Guid, TChild>.Remove(Guid key) {
            throw new NotSupportedException();
        }

        public bool TryGetValue(Guid key, out TChild value) {
            return _children.TryGetValue(key, out value);
        }

        public ICollection<TChild> Values {
            get { return _children.Values; }
        }

        public TChild this[Guid key] {
            get {
                return _children[key];
            }
            // Setting by key is refused for the same reason as Add.
            set {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Internal Add nethod. This should never be used. Instead, call TChild.Relate.
        /// </summary>
        void ICollection<KeyValuePair<Guid, TChild>>.Add(KeyValuePair<Guid, TChild> item) {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<Guid, TChild>>.Clear() {
            throw new NotSupportedException();
        }

        bool ICollection<KeyValuePair<Guid, TChild>>.Contains(KeyValuePair<Guid, TChild> item) {
            return ((ICollection<KeyValuePair<Guid, TChild>>)_children).Contains(item);
        }

        void ICollection<KeyValuePair<Guid, TChild>>.CopyTo(KeyValuePair<Guid, TChild>[] array, int arrayIndex) {
            ((ICollection<KeyValuePair<Guid, TChild>>)_children).CopyTo(array, arrayIndex);
        }

        public int Count {
            get { return _children.Count; }
        }

        public bool IsReadOnly {
            get { return ((ICollection<KeyValuePair<Guid, TChild>>)_children).IsReadOnly; }
        }

        /// <summary>
        /// Internal Remove nethod. This should never be used. Instead, call TChild.Unrelate.
        /// </summary>
        bool ICollection<KeyValuePair<Guid, TChild>>.Remove(KeyValuePair<Guid, TChild> item) {
            throw new NotSupportedException();
        }

        public IEnumerator<KeyValuePair<Guid, TChild>> GetEnumerator() {
            return _children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _children.GetEnumerator();
        }

        #endregion

    }
}
