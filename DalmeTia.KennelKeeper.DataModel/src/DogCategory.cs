/*
 * Models a named dog category as an entity with Name and Description columns and a many-to-many
 * link to Dog, which SchemaManager turns into a join table named DogCategoryMembers.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class DogCategory : Entity<DogCategory>
    {
        #region Fields
        private DatabaseBindableField<String> _name;
        private DatabaseBindableField<String> _description;
        private MultiRelationship<DogCategory, Dog> _members;
        #endregion

        #region Constructor
        public DogCategory()
        {
            _name = CreateDatabaseBindableField(String.Empty, "Name");
            _description = CreateDatabaseBindableField(String.Empty, "Description");

            // Dog.Compare is handed to the relationship as its comparison. Fields and
            // relationships are registered in this order, and Clone and RevertTo rely on that
            // order when they pair entries by index.
            _members = CreateMultiRelationship<Dog>("DogCategoryMembers", Dog.Compare);
        }
        #endregion

        #region Properties
        public BindableField<String> Name
        {
            get { return _name; }
        }

        public BindableField<String> Description
        {
            get { return _description; }
        }

        public MultiRelationship<DogCategory, Dog> Members
        {
            get { return _members; }
        }
        #endregion
    }
}
