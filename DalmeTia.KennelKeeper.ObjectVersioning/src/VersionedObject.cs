/*
 * Records undo history against a shared controller's version counter. The first change in each new
 * controller version clones the prior state into a chain of snapshots and registers the object.
 * Rollback restores the newest snapshot via RevertTo; commit folds the current version's snapshot
 * into the level below.
 */
using System;

namespace DalmeTia.KennelKeeper.ObjectVersioning
{
    public abstract class VersionedObject<T> : IVersionedObject where T : VersionedObject<T>,new()
    {
        private VersionedObjectController _versionedObjectController = null;
        private int _version = 0;
        private T _precedingVersion = null;
        private bool _deleted = false;
        
        /// <summary>
        /// Set during rollback so that setters called by RevertTo do not record a new snapshot.
        /// </summary>
        private bool _rollingBack = false;
        protected abstract T Clone();
        protected abstract void RevertTo(T oldVersion);

        protected VersionedObject()
        {

        }

        internal void Initialize(VersionedObjectController versionedObjectController, int version)
        {
            _versionedObjectController = versionedObjectController;
            // Stamping with the current version means changes made in this same version record no
            // snapshot.
            _version = versionedObjectController.CurrentVersion;
        }
        
        protected void ChangeOccurring()
        {
            if (_rollingBack)
            {
                return;
            }
            
            // Objects never initialized with a controller are not tracked.
            if (_versionedObjectController == null) 
            {
                return;
            }
            
            if (_deleted)
            {
                throw new InvalidOperationException("A deleted object cannot change.");
            }
            
            // Only the first change per version snapshots and registers, e.g. stamp 2, controller
            // 3: the clone keeps 2, the object becomes 3.
            if (_version != _versionedObjectController.CurrentVersion)
            {
                _precedingVersion = this.CloneInternal();
                _version = _versionedObjectController.CurrentVersion;
                _versionedObjectController.RegisterChangedObject(this);
            }
        }

        protected void Delete()
        {
            if (_deleted)
            {
                throw new InvalidOperationException("A deleted object cannot be deleted.");
            } 
            // Snapshot before setting the flag so rollback restores the object as not deleted.
            this.ChangeOccurring();
            _deleted = true;
        }

        protected bool Deleted
        {
            get { return _deleted; }
        }

        void IVersionedObject.CommitCurrentVersion()
        {
            // E.g. object at 3 with snapshot at 2: that snapshot gives way to its predecessor and
            // the object becomes 2; a snapshot at 1 is kept.
            if ((_precedingVersion != null) && (_precedingVersion._version == (_version - 1)))
            {
                _precedingVersion = _precedingVersion._precedingVersion;
            }
            _version--;
        }

        void IVersionedObject.RollbackCurrentVersion()
        {
            if (_precedingVersion != null)
            {
                _rollingBack = true;
                try
                {
                    this.RevertToInternal(_precedingVersion);
                }
                finally
                {
                    _rollingBack = false;
                }
            }
        }

        private T CloneInternal()
        {
            T clone = this.Clone();
            // Clone copies only subclass state, so the base fields are carried over here.
            clone._versionedObjectController = _versionedObjectController;
            clone._version = _version;
            clone._precedingVersion = _precedingVersion;
            return clone;
        }

        private void RevertToInternal(T oldVersion)
        {
            this.RevertTo(oldVersion);
            _version = oldVersion._version;
            _precedingVersion = oldVersion._precedingVersion;
            _deleted = oldVersion._deleted;
        }
    }
}
