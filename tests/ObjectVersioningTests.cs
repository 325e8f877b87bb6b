/*
 * Tests the versioning mechanism with a small Record type. Record's setter calls ChangeOccurring
 * before writing, Clone copies the name, and RevertTo writes it back. The tests use one
 * VersionedObjectController: BeginNewVersion opens a version that can be nested, and
 * ChangedObjectsInCurrentVersion lists changed and created objects. RollBackCurrentVersion
 * restores the state from before the version, and CommitCurrentVersion merges an inner version
 * into the one around it. Deleting an object blocks further changes until the deletion is rolled
 * back.
 */
using System;
using DalmeTia.KennelKeeper.ObjectVersioning;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    public class ObjectVersioningTests
    {
        /// <summary>
        /// Reverts through its own setter, as entities do, so rollback passes ChangeOccurring.
        /// </summary>
        public class Record : VersionedObject<Record>
        {
            private string _name = "initial";

            public string Name
            {
                get { return _name; }
                set
                {
                    // Called before the field changes. In the first test, two sets in one version
                    // roll back to the value held before the first set, and on a deleted object
                    // this call makes the setter throw.
                    ChangeOccurring();
                    _name = value;
                }
            }

            public bool IsDeleted
            {
                get { return Deleted; }
            }

            public void Remove()
            {
                Delete();
            }

            /// <summary>
            /// Clone copies only _name into a Record made with new, not through the controller.
            /// </summary>
            protected override Record Clone()
            {
                Record clone = new Record();
                clone._name = _name;
                return clone;
            }

            protected override void RevertTo(Record oldVersion)
            {
                Name = oldVersion._name;
            }
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with a fresh controller.
        /// </summary>
        private readonly VersionedObjectController _controller = new VersionedObjectController();

        [Fact]
        public void RollbackRestoresTheStateBeforeTheVersionAndCommitKeepsTheChange()
        {
            Record record = _controller.CreateVersionedObject<Record>();
            _controller.BeginNewVersion();
            record.Name = "first";
            record.Name = "second";
            // The record is listed once even though it changed twice.
            Assert.Equal(new object[] { record }, _controller.ChangedObjectsInCurrentVersion);
            _controller.RollBackCurrentVersion();
            Assert.Equal("initial", record.Name);

            _controller.BeginNewVersion();
            record.Name = "kept";
            Record created = _controller.CreateVersionedObject<Record>();
            // An object created inside a version counts as changed in it, and is listed after the
            // record here.
            Assert.Equal(new object[] { record, created }, _controller.ChangedObjectsInCurrentVersion);
            _controller.CommitCurrentVersion();
            // With no enclosing version left, commit brings CurrentVersion back to 0 and keeps the
            // change.
            Assert.Equal(0, _controller.CurrentVersion);
            Assert.Equal("kept", record.Name);
        }

        [Fact]
        public void InnerVersionsRollBackAloneOrMergeIntoTheEnclosingOne()
        {
            Record both = _controller.CreateVersionedObject<Record>();
            Record innerOnly = _controller.CreateVersionedObject<Record>();
            _controller.BeginNewVersion();
            both.Name = "outer";
            _controller.BeginNewVersion();
            both.Name = "inner";
            innerOnly.Name = "inner";
            // Rolling back the inner version undoes only its own changes: both returns to "outer"
            // and innerOnly to "initial".
            _controller.RollBackCurrentVersion();
            Assert.Equal("outer", both.Name);
            Assert.Equal("initial", innerOnly.Name);

            _controller.BeginNewVersion();
            _controller.BeginNewVersion();
            both.Name = "deep";
            innerOnly.Name = "deep";
            // These two commits merge the "deep" changes into the version still open from the
            // start of this test, so the rollback below undoes all of it, back to "initial".
            _controller.CommitCurrentVersion();
            _controller.CommitCurrentVersion();
            Assert.Equal(new object[] { both, innerOnly }, _controller.ChangedObjectsInCurrentVersion);
            _controller.RollBackCurrentVersion();
            Assert.Equal("initial", both.Name);
            Assert.Equal("initial", innerOnly.Name);

            // Committed all the way out, the object is at rest again and changes untracked.
            _controller.BeginNewVersion();
            both.Name = "outer";
            _controller.BeginNewVersion();
            both.Name = "inner";
            _controller.CommitCurrentVersion();
            _controller.CommitCurrentVersion();
            both.Name = "outside";
            Assert.Equal("outside", both.Name);
        }

        [Fact]
        public void DeletedObjectRefusesChangesUntilRolledBack()
        {
            Record record = _controller.CreateVersionedObject<Record>();
            _controller.BeginNewVersion();
            record.Remove();
            Assert.True(record.IsDeleted);
            // Both setting Name and deleting again throw InvalidOperationException while the
            // object is deleted.
            Assert.Throws<InvalidOperationException>(() => record.Name = "x");
            Assert.Throws<InvalidOperationException>(() => record.Remove());
            _controller.RollBackCurrentVersion();
            Assert.False(record.IsDeleted);
            // The rollback cleared the deletion, so the setter works again.
            record.Name = "alive";
            Assert.Equal("alive", record.Name);
        }
    }
}
