/*
 * Picture filter for a dog that rejects pictures already linked to the dog through its DogPictures
 * and otherwise applies the shared child-relationship and exclusion checks.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class DogPictureFilterSettings : ChildRelationshipPictureFilterSettings<Dog, DogPicture> {
        public DogPictureFilterSettings(Dog parent, params Picture[] otherExclusions)
            : base(parent, otherExclusions) {
        }

        protected override MultiRelationship<Dog, DogPicture> GetChildren(Dog parent) {
            return parent.DogPictures;
        }

        public override Boolean ValueMatchesFilter(Picture value) {
            foreach (DogPicture dogPicture in Parent.DogPictures.Values) {
                // This compares by reference, before the base class runs an Equals-based check
                // over the same links.
                if (dogPicture.Picture.Child == value) {
                    return false;
                }
            }

            return base.ValueMatchesFilter(value);
        }
    }
}
