/*
 * Describes a person with contact and address columns and two many-to-many links to Dog, one for
 * owned dogs and one for bred dogs; Compare orders people by display name.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class Person : Entity<Person>
    {
        #region Fields
        /// <summary>
        /// Each field here is created in the constructor below, and the order of those calls, not
        /// of these declarations, sets the index each field has in the entity's lists.
        /// </summary>
        private DatabaseBindableField<String> _displayName;
        private DatabaseBindableField<String> _title;
        private DatabaseBindableField<String> _firstName;
        private DatabaseBindableField<String> _lastName;
        private DatabaseBindableField<String> _address;
        private DatabaseBindableField<String> _city;
        private DatabaseBindableField<String> _stateProvince;
        private DatabaseBindableField<String> _zipPostalCode;
        private DatabaseBindableField<String> _country;
        private DatabaseBindableField<String> _homePhone;
        private DatabaseBindableField<String> _workPhone;
        private DatabaseBindableField<String> _fax;
        private DatabaseBindableField<String> _cell;
        private DatabaseBindableField<String> _pager;
        private DatabaseBindableField<String> _eMail;
        private DatabaseBindableField<String> _notes;
        private DatabaseBindableField<String> _category;
        private MultiRelationship<Person, Dog> _ownedDogs;
        private MultiRelationship<Person, Dog> _bredDogs;
        #endregion

        #region Constructor
        /// <summary>
        /// The calls run in this fixed order for every Person, so a clone made by new Person()
        /// lines up field for field with the original.
        /// </summary>
        public Person()
        {
            _displayName = CreateDatabaseBindableField(String.Empty, "DisplayName");
            _title = CreateDatabaseBindableField(String.Empty, "Title");
            _firstName = CreateDatabaseBindableField(String.Empty, "FirstName");
            _lastName = CreateDatabaseBindableField(String.Empty, "LastName");
            _address = CreateDatabaseBindableField(String.Empty, "Address");
            _city = CreateDatabaseBindableField(String.Empty, "City");
            _stateProvince = CreateDatabaseBindableField(String.Empty, "StateProvince");
            // The column name is ZIPPostalCode while the property is ZipPostalCode; SchemaManager
            // builds the column from this string, not from the property name.
            _zipPostalCode = CreateDatabaseBindableField(String.Empty, "ZIPPostalCode");
            _country = CreateDatabaseBindableField(String.Empty, "Country");
            _homePhone = CreateDatabaseBindableField(String.Empty, "HomePhone");
            _workPhone = CreateDatabaseBindableField(String.Empty, "WorkPhone");
            _fax = CreateDatabaseBindableField(String.Empty, "Fax");
            _cell = CreateDatabaseBindableField(String.Empty, "Cell");
            _pager = CreateDatabaseBindableField(String.Empty, "Pager");
            _eMail = CreateDatabaseBindableField(String.Empty, "EMail");
            _notes = CreateDatabaseBindableField(String.Empty, "Notes");
            _category = CreateDatabaseBindableField(String.Empty, "Category");
            // Neither relationship passes a comparison, unlike DogCategory.Members. Their names
            // become join tables in SchemaManager: PersonOwnedDogs gets Parent and Child Guid
            // columns plus the relations PersonOwnedDogs_Parent and PersonOwnedDogs_Child.
            _ownedDogs = CreateMultiRelationship<Dog>("PersonOwnedDogs");
            _bredDogs = CreateMultiRelationship<Dog>("PersonBredDogs");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposed as BindableField, so callers do not get the column name or encryption flag
        /// through these properties.
        /// </summary>
        public BindableField<String> DisplayName
        {
            get { return _displayName; }
        }

        public BindableField<String> Title
        {
            get { return _title; }
        }

        public BindableField<String> FirstName
        {
            get { return _firstName; }
        }

        public BindableField<String> LastName
        {
            get { return _lastName; }
        }

        public BindableField<String> Address
        {
            get { return _address; }
        }

        public BindableField<String> City
        {
            get { return _city; }
        }

        public BindableField<String> StateProvince
        {
            get { return _stateProvince; }
        }

        public BindableField<String> ZipPostalCode
        {
            get { return _zipPostalCode; }
        }

        public BindableField<String> Country
        {
            get { return _country; }
        }

        public BindableField<String> HomePhone
        {
            get { return _homePhone; }
        }

        public BindableField<String> WorkPhone
        {
            get { return _workPhone; }
        }

        public BindableField<String> Fax
        {
            get { return _fax; }
        }

        public BindableField<String> Cell
        {
            get { return _cell; }
        }

        public BindableField<String> Pager
        {
            get { return _pager; }
        }

        public BindableField<String> EMail
        {
            get { return _eMail; }
        }

        public BindableField<String> Notes
        {
            get { return _notes; }
        }

        public BindableField<String> Category
        {
            get { return _category; }
        }

        /// <summary>
        /// Exposed with their concrete type so callers can relate and unrelate dogs.
        /// </summary>
        public MultiRelationship<Person, Dog> OwnedDogs
        {
            get { return _ownedDogs; }
        }

        public MultiRelationship<Person, Dog> BredDogs
        {
            get { return _bredDogs; }
        }
        #endregion

        /// <summary>
        /// Orders by the DisplayName field alone and delegates to BindingUtilities.Compare; the
        /// signature fits Comparison&lt;Person&gt;, like Dog.Compare used by DogCategory. A null x
        /// or y throws NullReferenceException when its DisplayName is read.
        /// </summary>
        public static Int32 Compare(Person x, Person y)
        {
            return BindingUtilities.Compare(x.DisplayName, y.DisplayName);
        }
    }
}
