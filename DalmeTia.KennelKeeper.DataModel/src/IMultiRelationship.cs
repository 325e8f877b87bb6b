/*
 * Relationship holding many child ids, initialized from stored Guids together with the
 * EntityController.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface IMultiRelationship : IRelationship
    {
        void InitializeValue( EntityController entityController, List<Guid> childIds );

        List<Guid> ChildIds { get; }
    }
}
