/*
 * Checks that the data model writes entities, their links and settings to the data file and reads
 * them back. Each test opens a file with Open, makes changes between BeginNewVersion and
 * CommitCurrentVersion, and then opens the same file again to see what was stored. No test saves
 * explicitly, so the tests rely on a commit writing to the file. DataController and DataStore are
 * static, so reopening replaces their contents. Entities held from before a reopen belong to the
 * old EntityController, so the tests look them up again by name or as the single entity of a
 * store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalmeTia.KennelKeeper.DataModel;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// DataController and DataStore are static, so every test that opens a data file shares the
    /// "DataStore" collection and runs one at a time.
    /// </summary>
    [Collection("DataStore")]
    public class DataModelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder under
        /// the temp path.
        /// </summary>
        private string _folder = Path.Combine(Path.GetTempPath(), "kk-datamodel-" + Guid.NewGuid().ToString("N"));

        public DataModelTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // CorruptMissingAndReadOnlyFiles leaves a read-only file behind, and a recursive
            // Directory.Delete fails on read-only files, so every attribute is reset first.
            foreach (string file in Directory.GetFiles(_folder))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The steps ApplicationController.LoadDataFile takes, without the template plug-ins.
        /// </summary>
        private static DataFileError Open(string file)
        {
            // Existence is read before Initialize because Load must be told whether the file is
            // new. The file exists after the first Open, which the read-only case relies on when
            // it sets attributes on a file it never wrote itself.
            bool fileExists = File.Exists(file);
            DataFileError error = DataController.Initialize(file);
            // On any error the stores are not registered and Load is not called, so callers must
            // check the result before touching DataStore.
            if (error == DataFileError.None)
            {
                DataStore.RegisterDataStores(DataController.EntityController);
                DataController.Load(!fileExists);
            }
            return error;
        }

        /// <summary>
        /// Round trip of both ends of every link kind: the sire and dam links, owners, breeders and
        /// category membership.
        /// </summary>
        [Fact]
        public void NewFileKeepsDogsPeopleAndCategoriesWithTheirLinks()
        {
            string file = Path.Combine(_folder, "kennel.kkd");
            Assert.Equal(DataFileError.None, Open(file));
            Assert.NotNull(DataStore.KennelInformation);
            Assert.NotNull(DataStore.WebSiteSettings);

            EntityController entityController = DataController.EntityController;
            entityController.BeginNewVersion();
            Dog sire = DataStore.Dogs.CreateEntity();
            sire.RegisteredName.Value = "Sire";
            sire.Gender.Value = Dog.DogGender.Male;
            Dog dam = DataStore.Dogs.CreateEntity();
            dam.RegisteredName.Value = "Dam";
            Dog pup = DataStore.Dogs.CreateEntity();
            pup.RegisteredName.Value = "Pup";
            pup.DateOfBirth.Value = new DateTime(2008, 5, 1);
            pup.Sire.Relate(sire.Offspring);
            pup.Dam.Relate(dam.Offspring);
            Person person = DataStore.People.CreateEntity();
            person.DisplayName.Value = "Ann Breeder";
            person.OwnedDogs.Relate(pup.Owners);
            person.BredDogs.Relate(pup.Breeders);
            DogCategory category = DataStore.DogCategories.CreateEntity();
            category.Name.Value = "Puppies";
            pup.Category.Relate(category.Members);
            DataStore.KennelInformation.KennelName.Value = "Test Kennel";
            entityController.CommitCurrentVersion();

            Assert.Equal(DataFileError.None, Open(file));
            // Open builds a new EntityController each time, so the pup, sire and dam variables now
            // point at entities that the new session does not use.
            Assert.NotSame(entityController, DataController.EntityController);
            Assert.Equal(3, DataStore.Dogs.Entities.Count);
            Assert.Equal("Test Kennel", DataStore.KennelInformation.KennelName.Value);
            pup = WizardTestSupport.FindDog("Pup");
            sire = WizardTestSupport.FindDog("Sire");
            dam = WizardTestSupport.FindDog("Dam");
            Assert.Equal(new DateTime(2008, 5, 1), pup.DateOfBirth.Value);
            Assert.Equal(Dog.DogGender.Male, sire.Gender.Value);
            // A gender that was never set comes back as null rather than as a default value.
            Assert.Null(dam.Gender.Value);
            // On the pup's Sire end, Child is the parent dog; the reverse end is the sire's
            // Offspring collection.
            Assert.Same(sire, pup.Sire.Child);
            Assert.Same(dam, pup.Dam.Child);
            Assert.Same(pup, Assert.Single(sire.Offspring.Values));
            Assert.Same(pup, Assert.Single(dam.Offspring.Values));
            person = Assert.Single(DataStore.People.Entities.Values);
            Assert.Equal("Ann Breeder", person.DisplayName.Value);
            Assert.Same(person, Assert.Single(pup.Owners.Values));
            Assert.Same(person, Assert.Single(pup.Breeders.Values));
            Assert.Same(pup, Assert.Single(person.OwnedDogs.Values));
            Assert.Same(pup, Assert.Single(person.BredDogs.Values));
            category = Assert.Single(DataStore.DogCategories.Entities.Values);
            Assert.Same(category, pup.Category.Child);
            Assert.Same(pup, Assert.Single(category.Members.Values));
            // The owner link is only on the pup, so it does not leak to other dogs.
            Assert.Empty(sire.Owners.Values);

            // Deleting the pup also drops the links that the other entities hold to it.
            DataController.EntityController.BeginNewVersion();
            // The pup here is the entity loaded by the second Open, so the deletion goes through
            // the current controller.
            pup.Delete();
            DataController.EntityController.CommitCurrentVersion();
            Assert.Equal(DataFileError.None, Open(file));
            // Three dogs less the deleted pup leaves two.
            Assert.Equal(2, DataStore.Dogs.Entities.Count);
            Assert.Null(WizardTestSupport.FindDog("Pup"));
            Assert.Empty(WizardTestSupport.FindDog("Sire").Offspring.Values);
            Assert.Empty(Assert.Single(DataStore.People.Entities.Values).OwnedDogs.Values);
            Assert.Empty(Assert.Single(DataStore.DogCategories.Entities.Values).Members.Values);
        }

        /// <summary>
        /// Relating a single-valued end a second time replaces the old link instead of adding
        /// another one.
        /// </summary>
        [Fact]
        public void ANewSireTakesThePupFromTheOldSiresOffspring()
        {
            string file = Path.Combine(_folder, "kennel.kkd");
            Assert.Equal(DataFileError.None, Open(file));
            EntityController entityController = DataController.EntityController;
            entityController.BeginNewVersion();
            Dog rex = DataStore.Dogs.CreateEntity();
            rex.RegisteredName.Value = "Rex";
            Dog max = DataStore.Dogs.CreateEntity();
            max.RegisteredName.Value = "Max";
            Dog pup = DataStore.Dogs.CreateEntity();
            pup.RegisteredName.Value = "Pup";
            pup.Sire.Relate(rex.Offspring);
            entityController.CommitCurrentVersion();

            entityController.BeginNewVersion();
            pup.Sire.Relate(max.Offspring);
            entityController.CommitCurrentVersion();
            // Rex loses the pup in memory at commit, before the file is reopened.
            Assert.Empty(rex.Offspring.Values);

            Assert.Equal(DataFileError.None, Open(file));
            pup = WizardTestSupport.FindDog("Pup");
            Assert.Same(WizardTestSupport.FindDog("Max"), pup.Sire.Child);
            Assert.Same(pup, Assert.Single(WizardTestSupport.FindDog("Max").Offspring.Values));
            Assert.Empty(WizardTestSupport.FindDog("Rex").Offspring.Values);
        }

        /// <summary>
        /// The picture bytes are arbitrary data and are only compared as a whole.
        /// </summary>
        [Fact]
        public void PictureDataIsReadOnlyWhenUsedAndKeptWhenOtherFieldsChange()
        {
            string file = Path.Combine(_folder, "kennel.kkd");
            byte[] data = new byte[] { 1, 2, 3, 4, 5 };
            Assert.Equal(DataFileError.None, Open(file));
            DataController.EntityController.BeginNewVersion();
            Dog dog = DataStore.Dogs.CreateEntity();
            Picture picture = DataStore.Pictures.CreateEntity();
            picture.OriginalFileData.Value = data;
            DogPicture dogPicture = DataStore.DogPictures.CreateEntity();
            dogPicture.Dog.Relate(dog.DogPictures);
            dogPicture.Picture.Relate(picture.PictureDogPictures);
            DataController.EntityController.CommitCurrentVersion();

            // The picture is saved again before its data was ever read.
            Assert.Equal(DataFileError.None, Open(file));
            picture = Assert.Single(DataStore.Pictures.Entities.Values);
            DataController.EntityController.BeginNewVersion();
            picture.Description.Value = "Show day";
            DataController.EntityController.CommitCurrentVersion();

            Assert.Equal(DataFileError.None, Open(file));
            picture = Assert.Single(DataStore.Pictures.Entities.Values);
            Assert.Equal("Show day", picture.Description.Value);
            // Saving after a change to Description alone keeps the picture data that was never
            // read in that session.
            Assert.Equal(data, picture.OriginalFileData.Value);
            dogPicture = Assert.Single(picture.PictureDogPictures.Values);
            // The link entity still joins the same picture and dog after two reopenings.
            Assert.Same(dogPicture, Assert.Single(Assert.Single(DataStore.Dogs.Entities.Values).DogPictures.Values));
        }

        [Fact]
        public void CorruptMissingAndReadOnlyFiles()
        {
            string corrupt = Path.Combine(_folder, "corrupt.kkd");
            // 4096 filler characters are not a valid data file.
            File.WriteAllText(corrupt, new string('x', 4096));
            // Initialize is called directly, so with this error nothing is registered or loaded.
            Assert.Equal(DataFileError.Corrupted, DataController.Initialize(corrupt));

            // A folder that does not exist cannot hold the file.
            Assert.Equal(DataFileError.AccessDenied, DataController.Initialize(Path.Combine(Path.Combine(_folder, "missing"), "kennel.kkd")));

            // A read-only file opens; ApplicationController refuses it by its attributes.
            string readOnly = Path.Combine(_folder, "readonly.kkd");
            // The first Open creates the file, because it does not exist yet.
            Assert.Equal(DataFileError.None, Open(readOnly));
            File.SetAttributes(readOnly, FileAttributes.ReadOnly);
            // Opening succeeds with the read-only attribute set, so any refusal has to come from
            // the caller.
            Assert.Equal(DataFileError.None, Open(readOnly));
            // The stores were registered and loaded from the read-only file.
            Assert.NotNull(DataStore.UploadSettings);
        }

        [Fact]
        public void RolledBackVersionIsUndoneAndNotSaved()
        {
            string file = Path.Combine(_folder, "kennel.kkd");
            Assert.Equal(DataFileError.None, Open(file));
            List<string> membership = new List<string>();
            IEntityDataStore dogs = DataStore.Dogs;
            // The handlers record membership changes in order, so the rollback's removal can be
            // checked after the additions.
            dogs.ItemAdded += (sender, e) => membership.Add("added " + e.Item.Key);
            dogs.ItemRemoved += (sender, e) => membership.Add("removed " + e.Item.Key);
            EntityController entityController = DataController.EntityController;
            entityController.BeginNewVersion();
            Dog rex = DataStore.Dogs.CreateEntity();
            rex.RegisteredName.Value = "Rex";
            entityController.CommitCurrentVersion();

            // A wizard opens an outer version; a nested one only folds into it when committed.
            entityController.BeginNewVersion();
            entityController.BeginNewVersion();
            rex.RegisteredName.Value = "Max";
            Dog pup = DataStore.Dogs.CreateEntity();
            pup.Sire.Relate(rex.Offspring);
            // The inner commit closes only the inner version; the rename and the new pup stay
            // pending in the outer one.
            entityController.CommitCurrentVersion();
            Assert.True(entityController.CurrentVersionHasChanges);
            // The rollback undoes everything folded in from the inner version, including the
            // rename, the new dog and its link.
            entityController.RollBackCurrentVersion();

            // One inner commit and one rollback close both nested versions, so the count is back
            // at zero.
            Assert.Equal(0, entityController.CurrentVersion);
            Assert.Equal("Rex", rex.RegisteredName.Value);
            Assert.Empty(rex.Offspring.Values);
            Assert.Same(rex, Assert.Single(DataStore.Dogs.Entities.Values));
            // The pup is added when it is created and removed by the rollback. Rex's addition from
            // the first commit is not undone.
            Assert.Equal(new string[] { "added " + rex.Id, "added " + pup.Id, "removed " + pup.Id }, membership);

            // The rolled-back name was never written, so reopening still finds Rex.
            Assert.Equal(DataFileError.None, Open(file));
            Assert.Equal("Rex", Assert.Single(DataStore.Dogs.Entities.Values).RegisteredName.Value);
        }

        [Fact]
        public void FtpPasswordIsStoredEncrypted()
        {
            string file = Path.Combine(_folder, "kennel.kkd");
            Assert.Equal(DataFileError.None, Open(file));
            DataController.EntityController.BeginNewVersion();
            DataStore.UploadSettings.FtpServer.Value = "ftp-host-127.0.0.1";
            DataStore.UploadSettings.FtpPassword.Value = "Secret-Ftp-Password";
            DataStore.UploadSettings.HostType.Value = UploadSettings.UploadHostType.DalmeTiaFtpServer;
            DataController.EntityController.CommitCurrentVersion();

            // The raw file bytes are decoded as ASCII, so plain text stored in the file shows up
            // in a substring search.
            string content = Encoding.ASCII.GetString(File.ReadAllBytes(file));
            Assert.Contains("ftp-host-127.0.0.1", content);
            // The server name is stored as readable text, but the password is not.
            Assert.DoesNotContain("Secret-Ftp-Password", content);

            // After reopening, the password reads back as its original text, and the host type is
            // kept alongside it.
            Assert.Equal(DataFileError.None, Open(file));
            Assert.Equal("Secret-Ftp-Password", DataStore.UploadSettings.FtpPassword.Value);
            Assert.Equal(UploadSettings.UploadHostType.DalmeTiaFtpServer, DataStore.UploadSettings.HostType.Value);
        }
    }
}
