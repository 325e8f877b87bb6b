/*
 * Exercises DataAccess against a SQLite file in the temp folder, using a schema of people, dogs
 * and a two-key link table, with a relation from people to the dogs' Owner column. Each test
 * writes through the in-memory tables and checks the file directly with raw SQL over the latest
 * connection. Two tests then close the first connection and open again with a freshly built schema
 * whose Load reads the rows back. Every connection is kept so Dispose can close them all before
 * deleting the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;
using DalmeTia.KennelKeeper.DataAccess;
using Xunit;
using DbColumn = DalmeTia.KennelKeeper.DataAccess.DbColumn;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// DataAccess against a real SQLite file, opened the way DataController does it: the
    /// provider is loaded by reflection from x64/ in the test output folder.
    /// </summary>
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// A fixed key, so the owner can be written, reloaded and compared by value.
        /// </summary>
        private static readonly Guid _anna = new Guid("11111111-2222-3333-4444-555555555555");
        /// <summary>
        /// One file per test instance; the "N" format gives 32 hex digits without dashes.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        private readonly List<DbConnection> _connections = new List<DbConnection>();

        public void Dispose()
        {
            foreach (DbConnection connection in _connections)
            {
                connection.Dispose();
            }
            // Runs after the loop so no open connection still holds the file.
            File.Delete(_file);
        }

        private DbConnection Connect()
        {
            // The test runner shadow-copies assemblies, so the output folder is the AppDomain's base.
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "x64"), "System.Data.SQLite.dll"));
            // Builds the connection through its constructor that takes a connection string; the
            // path is quoted inside it.
            DbConnection connection = (DbConnection)assembly.CreateInstance("System.Data.SQLite.SQLiteConnection", false, BindingFlags.CreateInstance, null, new object[] { "Data Source=\"" + _file + "\"" }, null, null);
            _connections.Add(connection);
            return connection;
        }

        /// <summary>
        /// Builds the schema anew (a column belongs to one table) and either creates the tables or
        /// loads the rows.
        /// </summary>
        private DbSet Open(bool create)
        {
            DbTable people = new DbTable("People", new DbColumn("Id", DbType.Guid, DbColumnOption.PrimaryKey), new DbColumn("Name", DbType.String));
            // Kept in a variable because the relation must be given this same column instance.
            DbColumn owner = new DbColumn("Owner", DbType.Guid);
            DbTable dogs = new DbTable("Dogs",
                new DbColumn("Id", DbType.Int32, DbColumnOption.PrimaryKey),
                new DbColumn("Name", DbType.String),
                new DbColumn("Born", DbType.DateTime),
                new DbColumn("Champion", DbType.Boolean),
                new DbColumn("Notes", DbType.String, DbColumnOption.Encrypted),
                new DbColumn("Photo", DbType.Binary, DbColumnOption.DelayLoad),
                owner);
            // Both columns are marked as key, so a link row is identified by the Parent and Child
            // pair.
            DbTable links = new DbTable("Links", new DbColumn("Parent", DbType.Guid, DbColumnOption.PrimaryKey), new DbColumn("Child", DbType.Guid, DbColumnOption.PrimaryKey));
            // In the file the tables appear as Kennel_People, Kennel_Dogs and Kennel_Links, as the
            // raw SQL in the tests shows.
            DbSet set = new DbSet("Kennel", new DbTable[] { people, dogs, links }, new DbRelation("DogOwner", people, owner));
            DbStore store = new DbStore(Connect(), set);
            if (create)
            {
                // A new file gets its tables, while a reopened one is loaded; the first Open of
                // each test creates, and any later one loads.
                set.CreateTables();
            }
            else
            {
                store.Load();
            }
            return set;
        }

        /// <summary>
        /// Takes alternating column names and values; an odd count runs past the end of the array.
        /// </summary>
        private static DbRow Add(DbTable table, params object[] namesAndValues)
        {
            DbRow row = table.Rows.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                row.Fields[(string)namesAndValues[i]].Value = namesAndValues[i + 1];
            }
            // Once attached by AddNew, later field assignments write straight through to the file.
            table.Rows.AddNew(row);
            return row;
        }

        private object Scalar(string sql)
        {
            // Uses the most recent connection, which belongs to the latest Open.
            using (DbCommand command = _connections[_connections.Count - 1].CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void RowsAddedChangedAndDeletedReadBackFromTheFile()
        {
            DbSet set = Open(true);
            DbTable dogs = set.Tables["Dogs"];
            Add(set.Tables["People"], "Id", _anna, "Name", "Anna");
            byte[] photo = new byte[] { 1, 2, 3 };
            DbRow rex = Add(dogs, "Id", 1, "Name", "Rex", "Born", new DateTime(2001, 2, 3, 4, 5, 6), "Champion", true,
                "Notes", "Hips A/A", "Photo", photo, "Owner", _anna);
            DbRow bella = Add(dogs, "Id", 2, "Name", "Bella");
            Add(dogs, "Id", 3, "Name", "Max");

            // Attached rows write through; the string is converted to the column's type.
            rex.Fields["Name"].Value = "Rex II";
            // The string is stored as a DateTime and read back as 2002-03-04 05:06:07 after
            // reloading.
            rex.Fields["Born"].Value = "2002-03-04 05:06:07";
            rex.Fields["Notes"].Value = "secret note, Müller";
            rex.Fields["Photo"].Value = new byte[] { 4, 5 };
            bella.Fields["Owner"].Value = _anna;
            dogs.Rows.Find(3).Delete();
            // The encrypted column holds bytes in the file, and they do not contain the plain
            // text.
            Assert.IsType<byte[]>(Scalar("SELECT Notes FROM Kennel_Dogs WHERE Id = 1"));
            Assert.DoesNotContain("secret", Encoding.UTF8.GetString((byte[])Scalar("SELECT Notes FROM Kennel_Dogs WHERE Id = 1")));
            // Closes the first connection before the reload opens a second one on the same file.
            _connections[0].Close();

            set = Open(false);
            dogs = set.Tables["Dogs"];
            // Row 3 was deleted, so two dogs remain.
            Assert.Equal(2, dogs.Rows.Count);
            Assert.False(dogs.Rows.Contains(3));
            rex = dogs.Rows.Find(1);
            Assert.Equal("Rex II", rex.Fields["Name"].Value);
            Assert.Equal(new DateTime(2002, 3, 4, 5, 6, 7), rex.Fields["Born"].Value);
            Assert.Equal(true, rex.Fields["Champion"].Value);
            Assert.Equal("secret note, Müller", rex.Fields["Notes"].Value);
            Assert.Equal(_anna, rex.Fields["Owner"].Value);
            bella = dogs.Rows.Find(2);
            Assert.Equal(DBNull.Value, bella.Fields["Born"].Value);
            // Notes was never set for Bella, but reads back as an empty string, not DBNull.
            Assert.Equal(string.Empty, bella.Fields["Notes"].Value);
            // Both Rex and Bella name Anna as owner, so she has 2 child rows.
            Assert.Equal(2, set.Tables["People"].Rows.Find(_anna).GetChildRows("DogOwner").Length);

            // The delay-load column is left out of Load and read from the file on first access.
            Assert.Equal(new byte[] { 4, 5 }, Scalar("SELECT Photo FROM Kennel_Dogs WHERE Id = 1"));
            // Changes the file behind the store's back; the read that follows returns 9, proving
            // the photo is fetched from the file, not kept from the earlier write.
            Scalar("UPDATE Kennel_Dogs SET Photo = x'09' WHERE Id = 1");
            Assert.Equal(new byte[] { 9 }, rex.Fields["Photo"].Value);
            Assert.Equal(DBNull.Value, bella.Fields["Photo"].Value);
            GC.KeepAlive(photo);
        }

        [Fact]
        public void ForeignAndPrimaryKeysGuardRowsInMemoryAndFile()
        {
            DbSet set = Open(true);
            DbTable people = set.Tables["People"];
            DbTable dogs = set.Tables["Dogs"];
            DbRow anna = Add(people, "Id", _anna, "Name", "Anna");
            DbRow rex = Add(dogs, "Id", 1, "Owner", _anna);

            // A missing parent is refused before the row enters memory or the file.
            Assert.Throws<InvalidOperationException>(() => Add(dogs, "Id", 2, "Owner", Guid.NewGuid()));
            Assert.False(dogs.Rows.Contains(2));
            // A rejected owner change leaves the previous value in place.
            Assert.Throws<InvalidOperationException>(() => rex.Fields["Owner"].Value = Guid.NewGuid());
            Assert.Equal(_anna, rex.Fields["Owner"].Value);
            Assert.Throws<InvalidOperationException>(() => rex.Fields["Id"].Value = 5);
            Assert.Throws<InvalidOperationException>(() => Add(dogs, "Name", "no key"));
            // A duplicate key throws ArgumentException, while the other violations throw
            // InvalidOperationException.
            Assert.Throws<ArgumentException>(() => Add(dogs, "Id", 1, "Name", "twin"));
            Assert.Equal(1, dogs.Rows.Count);

            // A referenced parent stays until its children let go.
            Assert.Throws<InvalidOperationException>(() => anna.Delete());
            // Clearing the reference releases the parent, so the delete now succeeds.
            rex.Fields["Owner"].Value = null;
            anna.Delete();
            // SQLite returns COUNT(*) as a 64-bit integer, hence 0L and 1L.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Kennel_People"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM Kennel_Dogs WHERE Owner IS NULL"));
        }

        [Fact]
        public void CompositeKeyFindsAndDeletesOnlyItsOwnRow()
        {
            DbSet set = Open(true);
            DbTable links = set.Tables["Links"];
            Guid a = Guid.NewGuid();
            Guid b = Guid.NewGuid();
            Guid c = Guid.NewGuid();
            Add(links, "Parent", a, "Child", b);
            Add(links, "Parent", a, "Child", c);
            Assert.Throws<InvalidOperationException>(() => Add(links, "Parent", a));
            // Giving one value for a two-column key throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => links.Rows.Find(a));

            // Deletes only (a, b); (a, c) shares the parent and remains.
            links.Rows.Find(a, b).Delete();
            Assert.False(links.Rows.Contains(a, b));
            DbRow found;
            Assert.True(links.Rows.TryFind(out found, a, c));
            Add(links, "Parent", c, "Child", b);
            _connections[0].Close();

            links = Open(false).Tables["Links"];
            // After reload the rows are (a, c) and (c, b).
            Assert.Equal(2, links.Rows.Count);
            Assert.True(links.Rows.Contains(a, c));
            Assert.True(links.Rows.Contains(c, b));
        }
    }
}
