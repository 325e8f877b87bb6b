/*
 * Contract for a stored entity: a Guid identity and a deletion flag, its column fields and
 * delay-loaded fields, its single and multi relationships, and a to-do timestamp and note.
 */
using System;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public interface IEntity
    {
        Guid Id { get; }
        bool IsDeleted { get; }

        IDatabaseBindableField[] GetDatabaseBindableFields();
        DelayLoadDatabaseBindableField[] GetDelayLoadDatabaseBindableFields();
        ISingleRelationship[] GetSingleRelationships();
        IMultiRelationship[] GetMultiRelationships();

        BindableField<DateTime?> ToDoTimeStamp { get; }
        BindableField<string> ToDoNote { get; }
    }
}
