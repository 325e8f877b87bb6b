/*
 * Holds what every relationship shares: its name, the entity that owns it, and Changing and
 * Changed events that the owning entity subscribes to at construction. Interface members are
 * implemented explicitly and forward to protected abstract methods, so UnrelateAll,
 * InitializeValue and RevertTo are reachable from outside only through IRelationship.
 */
using System;
using DalmeTia.KennelKeeper.ObjectVersioning;
using System.Runtime.CompilerServices;

namespace DalmeTia.KennelKeeper.DataModel
{
    public abstract class Relationship<TParent, TChild> : IRelationship<TParent, TChild>
         where TParent : Entity<TParent>, new()
         where TChild : Entity<TChild>, new()
    {
        private String _name;
        private TParent _parent;

        [field: NonSerialized]
        public event EventHandler<EventArgs> Changing;
        [field: NonSerialized]
        public event EventHandler<EventArgs> Changed;

        /// <summary>
        /// The handlers come from Entity's Create methods, so every change in a relationship
        /// reaches the owning entity's ChangeOccurring and Changed.
        /// </summary>
        protected Relationship(String name, TParent parent, EventHandler<EventArgs> changingHandler, EventHandler<EventArgs> changedHandler)
        {
            _name = name;
            _parent = parent;
            Changing += changingHandler;
            Changed += changedHandler;
        }

        /// <summary>
        /// Derived classes call OnChanging before altering the link and OnChanged after it, with
        /// this relationship as sender.
        /// </summary>
        protected virtual void OnChanging(EventArgs e)
        {
            if (Changing != null)
                Changing(this, e);
        }

        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        /// <summary>
        /// Relate and Unrelate take the counterpart relationship on the child, whose Parent is the
        /// child entity.
        /// </summary>
        public abstract void Relate(IRelationship<TChild, TParent> childRelationship);
        public abstract void Unrelate(IRelationship<TChild, TParent> childRelationship);
        protected abstract void UnrelateAll();
        TParent IRelationship<TParent, TChild>.Parent
        {
            get { return _parent; }
        }

        #region IRelationship Members

        String IRelationship.Name
        {
            get { return _name; }
        }

        Type IRelationship.ChildType
        {
            get { return typeof(TChild); }
        }

        Type IRelationship.ParentType
        {
            get { return typeof(TParent); }
        }

        void IRelationship.UnrelateAll()
        {
            UnrelateAll();
        }

        protected abstract void InitializeValue(IRelationship other);
        void IRelationship.InitializeValue(IRelationship other)
        {
            InitializeValue(other);
        }

        protected abstract void RevertTo(IRelationship other);
        void IRelationship.RevertTo(IRelationship other)
        {
            RevertTo(other);
        }

        #endregion
    }
}
