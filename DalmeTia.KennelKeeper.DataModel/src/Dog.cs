/*
 * Models a dog as an entity whose scalar data sits in database-bindable fields and whose links to
 * other entities sit in relationship objects. The constructor creates every field and
 * relationship, each with a name string, and the properties only hand back those instances. Sire,
 * dam and offspring use this same type, so a pedigree is built from Dog instances pointing at one
 * another. GetDisplayName joins prefix, registered name and suffix, and
 * GetDisplayNameCalculatedField wraps it with those three fields as its inputs.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataAccess;

namespace DalmeTia.KennelKeeper.DataModel {
    public class Dog : Entity<Dog> {
        private DatabaseBindableField<string> _prefix;
        private DatabaseBindableField<string> _registeredName;
        private DatabaseBindableField<string> _suffix;
        private DatabaseBindableField<DogGender?> _gender;
        private DatabaseBindableField<DateTime?> _dateOfBirth;
        private DatabaseBindableField<DateTime?> _dateOfDeath;
        private DatabaseBindableField<string> _description;
        private DatabaseBindableField<bool> _showOnWebsite;
        private DatabaseBindableField<DateTime?> _lastAccessed;
        private SingleRelationship<Dog, Dog> _sire;
        private SingleRelationship<Dog, Dog> _dam;
        private MultiRelationship<Dog, Dog> _offspring;
        private MultiRelationship<Dog, Person> _owners;
        private MultiRelationship<Dog, Person> _breeders;
        private MultiRelationship<Dog, DogPicture> _dogPictures;
        private SingleRelationship<Dog, DogCategory> _category;

        /// <summary>
        /// String fields start as empty strings rather than null, gender and both dates start as
        /// null, meaning not set, and ShowOnWebsite starts false.
        /// </summary>
        public Dog() {
            _prefix = CreateDatabaseBindableField<string>(string.Empty, "Prefix");
            _registeredName = CreateDatabaseBindableField<string>(string.Empty, "RegisteredName");
            _suffix = CreateDatabaseBindableField<string>(string.Empty, "Suffix");
            _gender = CreateDatabaseBindableField<DogGender?>(null, "Gender");
            _dateOfBirth = CreateDatabaseBindableField<DateTime?>(null, "DateOfBirth");
            _dateOfDeath = CreateDatabaseBindableField<DateTime?>(null, "DateOfDeath");
            _description = CreateDatabaseBindableField<string>(string.Empty, "Description");
            _showOnWebsite = CreateDatabaseBindableField<bool>(false, "ShowOnWebsite");
            // LastAccessed is the one field whose default depends on when the object is built: it
            // takes the local clock time at construction.
            _lastAccessed = CreateDatabaseBindableField<DateTime?>(DateTime.Now, "LastAccessed");
            _sire = CreateSingleRelationship<Dog>("DogSire");
            _dam = CreateSingleRelationship<Dog>("DogDam");
            // Offspring, owners and breeders are given a comparison, Compare for dogs and
            // Person.Compare for people, while pictures are created without one.
            _offspring = CreateMultiRelationship<Dog>("DogOffspring", Compare);
            _owners = CreateMultiRelationship<Person>("DogOwners", Person.Compare);
            _breeders = CreateMultiRelationship<Person>("DogBreeders", Person.Compare);
            _dogPictures = CreateMultiRelationship<DogPicture>("DogDogPictures");
            _category = CreateSingleRelationship<DogCategory>("DogDogCategory");
        }

        public BindableField<string> Prefix {
            get {
                return _prefix;
            }
        }

        public BindableField<string> RegisteredName {
            get {
                return _registeredName;
            }
        }

        public BindableField<string> Suffix {
            get {
                return _suffix;
            }
        }

        public BindableField<DogGender?> Gender {
            get {
                return _gender;
            }
        }

        public BindableField<DateTime?> DateOfBirth {
            get {
                return _dateOfBirth;
            }
        }

        public BindableField<DateTime?> DateOfDeath {
            get {
                return _dateOfDeath;
            }
        }

        public BindableField<string> Description {
            get {
                return _description;
            }
        }

        public BindableField<bool> ShowOnWebsite {
            get {
                return _showOnWebsite;
            }
        }

        public BindableField<DateTime?> LastAccessed {
            get {
                return _lastAccessed;
            }
        }

        public SingleRelationship<Dog, Dog> Sire {
            get {
                return _sire;
            }
        }

        public SingleRelationship<Dog, Dog> Dam {
            get {
                return _dam;
            }
        }

        public MultiRelationship<Dog, Dog> Offspring {
            get {
                return _offspring;
            }
        }

        public MultiRelationship<Dog, Person> Owners {
            get {
                return _owners;
            }
        }

        public MultiRelationship<Dog, Person> Breeders {
            get {
                return _breeders;
            }
        }

        public MultiRelationship<Dog, DogPicture> DogPictures {
            get {
                return _dogPictures;
            }
        }

        public SingleRelationship<Dog, DogCategory> Category {
            get {
                return _category;
            }
        }

        /// <summary>
        /// Starts from the registered name, with null treated as empty, then puts the prefix in
        /// front and the suffix after, each joined by one space and only when non-empty. Example:
        /// prefix "Ch", name "Rex" and suffix "" give "Ch Rex"; a null name with prefix "Ch" gives
        /// "Ch " with a trailing space.
        /// </summary>
        public string GetDisplayName() {
            var displayName = (RegisteredName.Value ?? string.Empty);

            if (!string.IsNullOrEmpty(Prefix.Value)) {
                displayName = Prefix.Value + " " + displayName;
            }

            if (!string.IsNullOrEmpty(Suffix.Value)) {
                displayName = displayName + " " + Suffix.Value;
            }

            return displayName;
        }

        /// <summary>
        /// Each call builds a new calculated field over GetDisplayName, listing Prefix,
        /// RegisteredName and Suffix as its inputs; no other fields are listed.
        /// </summary>
        public IBindableField<string> GetDisplayNameCalculatedField() {
            return new CalculatedBindableField<string>(
                () => GetDisplayName(),
                Prefix,
                RegisteredName,
                Suffix);
        }

        /// <summary>
        /// Orders dogs by registered name only, through BindingUtilities.Compare on the two fields,
        /// so prefix and suffix have no effect; both arguments are dereferenced, so neither may be
        /// null.
        /// </summary>
        public static int Compare(Dog x, Dog y) {
            return BindingUtilities.Compare(x.RegisteredName, y.RegisteredName);
        }

        /// <summary>
        /// Gender is stored as a nullable DogGender that defaults to null; the members are numbered
        /// from 1, so 0 is not a defined value.
        /// </summary>
        public enum DogGender {
            Male = 1,
            Female = 2,
        }
    }
}
