/*
 * Combo box settings that bind the selection to a single relationship. The combo's value is a
 * field over the relationship's current child, and changing it unrelates the old child's side of
 * the relationship and relates the new one.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class SingleRelationshipBindableComboBoxSettings<TParent, TChild> : BindableComboBoxSettings
        where TParent : Entity<TParent>, new()
        where TChild : Entity<TChild>, new() {
        private readonly SingleRelationship<TParent, TChild> _relationshipType;
        /// <summary>
        /// Callback that gives, for a chosen child, the relationship object passed to Relate and
        /// Unrelate.
        /// </summary>
        private readonly GetChildRelationshipType<TParent, TChild> _getChildRelationshipType;
        private readonly BindableField<TChild> _child;

        public SingleRelationshipBindableComboBoxSettings(ComboBoxList list, SingleRelationship<TParent, TChild> relationshipType, GetChildRelationshipType<TParent, TChild> getChildRelationshipType)
            : base(list, null) {
            // Both arguments are required, and null for either throws before any field is set.
            if (relationshipType == null) {
                throw new ArgumentNullException("relationshipType");
            }
            if (getChildRelationshipType == null) {
                throw new ArgumentNullException("getChildRelationshipType");
            }

            _relationshipType = relationshipType;
            _getChildRelationshipType = getChildRelationshipType;
            _child = new BindableField<TChild>(relationshipType.Child, child_Changing, child_Changed);
        }

        public override IBindableField Value {
            get { return _child; }
        }

        private void child_Changing(object sender, EventArgs e) {
            // Runs when the Changing event fires and uses whatever child the field holds at that
            // point; a null child means there is nothing to unrelate.
            if (_child.Value != null) {
                _relationshipType.Unrelate(_getChildRelationshipType(_child.Value) );
            }
        }

        private void child_Changed(object sender, EventArgs e) {
            if (_child.Value != null) {
                _relationshipType.Relate(_getChildRelationshipType(_child.Value) );
            }
        }
    }
}
