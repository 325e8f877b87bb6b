/*
 * Clone contract adding a clone method that returns T instead of object.
 */
using System;

namespace DalmeTia.KennelKeeper.Binding
{
    public interface ITypeSafeCloneable<T> : ICloneable
    {
        T TypeSafeClone();
    }
}
