/*
 * Per-entity-type store driven by EntityController. It names the set and table that hold its rows,
 * loads entities and then relationships from a table, and writes one changed entity in three
 * calls. The controller makes each call for all changed entities before the next: relationship
 * deletions, then the entity row, then relationship additions. Item events carry the entity's
 * Guid.
 */
using System;
using System.Collections;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

using DataAccessClasses = DalmeTia.KennelKeeper.DataAccess;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface IEntityDataStore
    {
        event EventHandler<AddItemEventArgs<Guid, IEntity>> ItemAdded;
        event EventHandler<RemoveItemEventArgs<Guid, IEntity>> ItemRemoved;

        Type EntityType { get; }
        string SetName { get; }
        string TableName { get; }

        IEntity CreateDummyEntity();

        void LoadEntities( DataAccessClasses.DbTable table );
        void LoadRelationships(
            DataAccessClasses.DbTable table,
            EntityController entityController );

        void CommitRelationshipDeletions(
            DataAccessClasses.DbTable table,
            IEntity entity );
        void CommitEntity(
            DataAccessClasses.DbTable table,
            IEntity entity );
        void CommitRelationshipAdditions(
            DataAccessClasses.DbTable table,
            IEntity entity,
            DataAccessClasses.DbSet set );

        IBindableField<string> GetDisplayName( IEntity entity );
        IEnumerable Entities { get; }
    }
}
