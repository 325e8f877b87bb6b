/*
 * Delegate that returns an entity's display name as a bindable string field.
 */
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public delegate IBindableField<string> GetDisplayName<T>( T entity ) where T : Entity<T>, new();
}
