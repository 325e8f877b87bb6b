/*
 * Untyped relationship contract with change events, the parent and child types, and the ability to
 * unrelate all, copy from or revert to another relationship. The generic form adds a typed parent
 * and relates or unrelates against the opposite-direction relationship, from child to parent.
 */
using System;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface IRelationship
    {
        event EventHandler<EventArgs> Changing;
        event EventHandler<EventArgs> Changed;

        string Name { get; }
        Type ChildType { get; }
        Type ParentType { get; }

        void UnrelateAll();
        void InitializeValue( IRelationship other );
        void RevertTo( IRelationship other );
    }

    public interface IRelationship<TParent, TChild> : IRelationship
        where TParent : Entity<TParent>, new()
        where TChild : Entity<TChild>, new()
    {
        TParent Parent { get; }
        void Relate( IRelationship<TChild, TParent> childRelationship );
        void Unrelate( IRelationship<TChild, TParent> childRelationship );
    }
}
