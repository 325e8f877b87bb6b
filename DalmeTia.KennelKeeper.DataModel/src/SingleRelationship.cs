/*
 * Holds at most one child entity for its parent and keeps the child's matching relationship in
 * step: Relate and Unrelate change this side, then call the counterpart so that it mirrors the
 * change.
 */
using System;

namespace DalmeTia.KennelKeeper.DataModel
{
    public sealed class SingleRelationship<TParent, TChild> : Relationship<TParent, TChild>, ISingleRelationship
        where TParent : Entity<TParent>, new()
        where TChild : Entity<TChild>, new()
    {
        private TChild _child;

        internal SingleRelationship(String name, TParent parent, EventHandler<EventArgs> changingHandler, EventHandler<EventArgs> changedHandler) 
            : base(name, parent, changingHandler, changedHandler)
        {
            _child = default(TChild);
        }

        public TChild Child
        {
            get { return _child; }
        }

        public override void Relate(IRelationship<TChild, TParent> childRelationship)
        {
            var child = childRelationship.Parent;
            // Besides skipping no-op calls, this check ends the mutual call: when the counterpart
            // is also a SingleRelationship, its Relate calls back here after this side's _child is
            // already set.
            if (_child == child)
                return;

            // Any previous child is released first, so the old child's side also drops this
            // parent.
            if (_child != null)
                UnrelateAll();

            OnChanging(EventArgs.Empty);
            // Set before calling the counterpart so that its call back sees the new child and
            // returns.
            _child = child;
            childRelationship.Relate(this);
            OnChanged(EventArgs.Empty);
        }

        public override void Unrelate(IRelationship<TChild, TParent> childRelationship)
        {
            if (_child == null)
                return;
            if (_child != childRelationship.Parent)
                return;

            OnChanging(EventArgs.Empty);
            // Cleared before the counterpart call, so its call back stops at the null check above.
            _child = null;
            childRelationship.Unrelate(this);
            OnChanged(EventArgs.Empty);
        }

        protected override void UnrelateAll()
        {
            if (_child != null)
            {
                OnChanging(EventArgs.Empty);
                // Every relationship on the child that is typed back to TParent, not only the
                // counterpart, is asked to drop its link to this one.
                foreach (var relationship in _child.GetRelationships())
                {
                    if (relationship is IRelationship<TChild, TParent>)
                        ((IRelationship<TChild, TParent>)relationship).Unrelate(this);
                }
                _child = null;
                OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the child reference without raising events; Entity.Clone pairs relationships by
        /// index, so other has this same type.
        /// </summary>
        protected override void InitializeValue(IRelationship other)
        {
            var otherRelationship = other as SingleRelationship<TParent, TChild>;
            _child = otherRelationship._child;
        }

        protected override void RevertTo(IRelationship other)
        {
            var otherRelationship = other as SingleRelationship<TParent, TChild>;
            if (_child != otherRelationship._child)
            {
                OnChanging(EventArgs.Empty);
                _child = otherRelationship._child;
                OnChanged(EventArgs.Empty);
            }
        }

        #region ISingleRelationship Members

        /// <summary>
        /// Used when loading: looks the child up by Id in the child type's data store, without
        /// raising change events.
        /// </summary>
        void ISingleRelationship.InitializeValue(EntityController entityController, Guid childId)
        {
            _child = entityController.GetEntityDataStore<TChild>().Entities[childId];
        }

        Guid? ISingleRelationship.ChildId
        {
            get 
            {
                if (_child == null)
                    return null;
                else
                    return _child.Id;
            }
        }

        #endregion
    }
}
