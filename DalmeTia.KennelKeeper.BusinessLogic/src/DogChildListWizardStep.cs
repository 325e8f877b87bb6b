/*
 * Specializes the child list step for children of type Dog. It fixes the link texts and shows five
 * columns: prefix, registered name, suffix, gender and date of birth. Each list row is built from
 * one dog's bound fields. Children and GetChildRelationshipType are left to subclasses for each
 * kind of parent.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public abstract class DogChildListWizardStep<TParent> : ChildListWizardStep<TParent, Dog>
        where TParent : Entity<TParent>, new()
    {
        protected DogChildListWizardStep(TParent entity, params Dog[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            return new BindableField<string>("Add a dog");
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string>("Remove selected dog");
        }

        protected override BindableListViewItem GetBindableListViewItemForItem(
            KeyValuePair<Guid, Dog> item)
        {
            // The dog itself is the row's value, followed by fields in the same order as
            // GetColumns. Gender and date of birth go through calculated fields tied to their
            // source fields, so the text follows edits.
            return new BindableListViewItem(item.Value,
                                            item.Value.Prefix, 
                                            item.Value.RegisteredName, 
                                            item.Value.Suffix,
                                            new CalculatedBindableField<string>(
                                                () => item.Value.Gender.Value.ToString(), 
                                                item.Value.Gender),
                                            new CalculatedBindableField<string>(
                                                () => item.Value.DateOfBirth.Value == null ? "" : item.Value.DateOfBirth.Value.Value.ToShortDateString(),
                                                item.Value.DateOfBirth));
        }

        protected override BindableListViewColumn[] GetColumns()
        {
            // Order must match the fields in GetBindableListViewItemForItem. The inherited
            // DefaultSortColumn of 0 sorts by Prefix.
            return new[]
                   {
                       new BindableListViewColumn("Prefix"),
                       new BindableListViewColumn("Registered Name"),
                       new BindableListViewColumn("Suffix"),
                       new BindableListViewColumn("Gender"),
                       new BindableListViewColumn("Date of Birth"),
                   };
        }
    }
}
