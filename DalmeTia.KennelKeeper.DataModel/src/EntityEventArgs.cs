/*
 * Carries the one entity an entity event concerns, set by the constructor and read-only afterward.
 */
using System;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class EntityEventArgs<T> : EventArgs
        where T : Entity<T>, new()
    {
        T _entity;

        public EntityEventArgs(T entity)
        {
            _entity = entity;
        }

        public T Entity
        {
            get
            {
                return _entity;
            }
        }
    }
}
