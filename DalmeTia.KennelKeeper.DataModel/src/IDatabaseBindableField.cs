/*
 * A bindable field stored under a column name, with its value type and an encryption flag.
 */
using System;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface IDatabaseBindableField : IBindableField, IChangeNotification
    {
        string ColumnName { get; }
        Type ValueType { get; }
        bool Encrypted { get; }
    }
}
