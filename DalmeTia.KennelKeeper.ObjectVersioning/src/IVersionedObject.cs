/*
 * Internal hooks for committing or rolling back an object's current version.
 */
namespace DalmeTia.KennelKeeper.ObjectVersioning
{
    internal interface IVersionedObject
    {
        void CommitCurrentVersion();
        void RollbackCurrentVersion();
    }
}
