/*
 * Relationship with one optional child id, initialized from a stored Guid.
 */
using System;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface ISingleRelationship : IRelationship
    {
        void InitializeValue( EntityController entityController, Guid childId );

        Guid? ChildId { get; }
    }
}
