/*
 * Filters the pictures offered for a parent entity, rejecting any picture already linked to that
 * parent through its picture-link children or listed as an extra exclusion. Subclasses supply the
 * children relationship through GetChildren, and anything not excluded falls through to the base
 * filter.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public abstract class ChildRelationshipPictureFilterSettings<TParent, TEntityPicture> : PictureFilterSettings
        where TParent : Entity<TParent>, new()
        where TEntityPicture : EntityPicture<TEntityPicture, TParent>, new() {
        private readonly TParent _parent;
        private readonly Picture[] _otherExclusions;

        /// <summary>
        /// Called afresh on every ValueMatchesFilter check, so links added after construction are
        /// excluded too.
        /// </summary>
        protected abstract MultiRelationship<TParent, TEntityPicture> GetChildren(TParent parent);

        protected ChildRelationshipPictureFilterSettings(TParent parent, params Picture[] otherExclusions) {
            _parent = parent;
            _otherExclusions = otherExclusions;
        }

        public override Boolean ValueMatchesFilter(Picture value) {
            foreach (TEntityPicture otherPicturedChild in GetChildren(_parent).Values) {
                if (value.Equals(otherPicturedChild.Picture.Child)) {
                    return false;
                }
            }

            // A null exclusion list is allowed and skips this check.
            if (_otherExclusions != null) {
                foreach (Picture picture in _otherExclusions) {
                    if (value.Equals(picture)) {
                        return false;
                    }
                }
            }

            return base.ValueMatchesFilter(value);
        }

        protected TParent Parent {
            get { return _parent; }
        }
    }
}
