/*
 * Edits which dogs belong to one category. The category's Members relationship supplies the child
 * list, and each dog's Category relationship is the link back to it. Dogs passed as unremovable go
 * straight to the base step. Each row shows only the dog's registered name.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class DogsInCategoryChildListWizardStep : ChildListWizardStep<DogCategory, Dog>
    {
        public DogsInCategoryChildListWizardStep(DogCategory entity, params Dog[] unremovableChildren) : base(entity, unremovableChildren) { }

        /// <summary>
        /// Returns the dog's side of the category link, the counterpart of Members.
        /// </summary>
        protected override IRelationship<Dog, DogCategory> GetChildRelationshipType(Dog child)
        {
            return child.Category;
        }

        protected override MultiRelationship<DogCategory, Dog> Children
        {
            get
            {
                return Entity.Members;
            }
        }

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            // Each call returns a new field for the link text rather than a shared one.
            return new BindableField<string>("Add a dog");
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string>("Remove selected dog");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            return new BindableField<string>("Add a dog");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return new BindableField<string>("Click here to add a dog to this category.");
        }

        public override string Title
        {
            get
            {
                return "Enter dogs in this category";
            }
        }

        /// <summary>
        /// One cell per item matches the single column from GetColumns, so adding a column needs a
        /// matching cell here.
        /// </summary>
        protected override BindableListViewItem GetBindableListViewItemForItem(KeyValuePair<Guid, Dog> item)
        {
            return new BindableListViewItem(
                item.Value,
                item.Value.RegisteredName
                );
        }

        protected override BindableListViewColumn[] GetColumns()
        {
            return new BindableListViewColumn[]
                       {
                           new BindableListViewColumn("Registered Name")
                       };
        }
    }
}
