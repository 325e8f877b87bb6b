/*
 * Defines a note tied to another entity by that entity's type name and Id, with a timestamp and
 * free text, each bound to a named column. TimeStamp starts as the construction time, and for a
 * loaded record LoadEntities replaces it with the stored value.
 */
using System;
namespace DalmeTia.KennelKeeper.DataModel
{
    public class ToDo : Entity<ToDo>
    {
        private DatabaseBindableField<DateTime?> _timeStamp;
        private DatabaseBindableField<string> _entityTypeName;
        private DatabaseBindableField<Guid> _entityId;
        private DatabaseBindableField<string> _note;

        public ToDo()
        {
            _timeStamp = CreateDatabaseBindableField<DateTime?>(DateTime.Now, "TimeStamp");
            _entityTypeName = CreateDatabaseBindableField<string>(string.Empty, "EntityTypeName");
            // Guid.Empty until an Id is assigned.
            _entityId = CreateDatabaseBindableField<Guid>(Guid.Empty, "EntityId");
            _note = CreateDatabaseBindableField<string>(string.Empty, "Note");
        }

        public Binding.BindableField<DateTime?> TimeStamp
        {
            get
            {
                return _timeStamp;
            }
        }

        /// <summary>
        /// The getter resolves the type from its stored full name, which is not assembly-qualified.
        /// Type.GetType therefore finds only types in the calling assembly or mscorlib, and returns
        /// null for any other type. The setter needs a non-null Type.
        /// </summary>
        public Type EntityType
        {
            get
            {
                return Type.GetType(_entityTypeName.Value);
            }
            set
            {
                _entityTypeName.Value = value.FullName;
            }
        }

        public Binding.BindableField<Guid> EntityId
        {
            get
            {
                return _entityId;
            }
        }

        public Binding.BindableField<string> Note
        {
            get
            {
                return _note;
            }
        }
    }
}
