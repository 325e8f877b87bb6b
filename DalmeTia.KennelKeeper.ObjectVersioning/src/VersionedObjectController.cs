/*
 * Tracks nested versions as a stack of change sets, where the stack depth is the current version
 * number. Opening a version pushes an empty set, and objects created or registered while a version
 * is open join the top set. Committing pops the set, commits each object and merges the objects
 * outward. Rolling back pops the set and undoes each object without merging.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.ObjectVersioning
{
    public class VersionedObjectController
    {
        private Stack<List<IVersionedObject>> _versionSets = new Stack<List<IVersionedObject>>();

        public int CurrentVersion
        {
            // Zero means no version is open; after two BeginNewVersion calls it is 2.
            get { return _versionSets.Count; } 
        }

        public void BeginNewVersion()
        {
            _versionSets.Push(new List<IVersionedObject>());
        }

        /// <summary>
        /// Commits merge the popped set into the enclosing one, so an outer rollback still reaches
        /// every object changed inside.
        /// </summary>
        public void CommitCurrentVersion()
        {
            // Stack.Pop throws on an empty stack, so each commit must match an earlier
            // BeginNewVersion.
            List<IVersionedObject> committedObjects = _versionSets.Pop();
            foreach (IVersionedObject committedObject in committedObjects)
            {
                committedObject.CommitCurrentVersion();
            }
            if (_versionSets.Count > 0)
            {
                // The filter keeps the outer set free of duplicates, so an outer rollback visits
                // each object once.
                _versionSets.Peek().AddRange(committedObjects.FindAll(o => !_versionSets.Peek().Contains(o)));
            }
        }

        public void RollBackCurrentVersion()
        {
            // Rolled-back objects are not merged outward.
            List<IVersionedObject> rolledBackObjects = _versionSets.Pop();
            foreach (IVersionedObject rolledBackObject in rolledBackObjects)
            {
                rolledBackObject.RollbackCurrentVersion();
            }
        }

        /// <summary>
        /// Objects created inside a version are registered so commit and rollback visit them.
        /// </summary>
        public T CreateVersionedObject<T>() where T : VersionedObject<T>, new()
        {
            T newObject = new T();
            newObject.Initialize(this, this.CurrentVersion);
            // At depth 0 there is no set to join, and Peek would throw.
            if (this.CurrentVersion != 0)
            {
                this.RegisterChangedObject(newObject);
            }
            return newObject;     
        }

        public List<object> ChangedObjectsInCurrentVersion
        {
            // Throws when no version is open.
            get { return _versionSets.Peek().ConvertAll<object>(input => input); }
        }
        
        internal void RegisterChangedObject(IVersionedObject changedObject)
        {
            if (!_versionSets.Peek().Contains(changedObject))
            {
                _versionSets.Peek().Add(changedObject);
            }
        }
    }
}
