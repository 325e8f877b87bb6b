/*
 * Configures a generic child-list wizard step for a dog's owners. The dog's Owners relationship is
 * the list being edited, and each person's OwnedDogs is the reverse side. The step also supplies
 * fixed English texts for the add and remove links and three person-name columns. The dog and the
 * people that must stay in the list go to the base step unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the owners of a dog, with links to add one or remove the selected ones.
    /// </summary>
    public sealed class OwnerChildListWizardStep : ChildListWizardStep<Dog, Person>
    {
        public OwnerChildListWizardStep(Dog entity, params Person[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            // The invariant culture keeps the heading's formatting independent of the user's
            // locale: a dog shown as "Rex" gives "Enter owners of Rex".
            get { return string.Format(CultureInfo.InvariantCulture, "Enter owners of {0}", Entity.GetDisplayName()); }
        }

        protected override MultiRelationship<Dog, Person> Children
        {
            // The list shows and edits this dog's Owners relationship.
            get { return Entity.Owners; }
        }

        /// <summary>
        /// As in OwnerChildListWizard: the person's owned dogs are the other side of the link.
        /// </summary>
        protected override IRelationship<Person, Dog> GetChildRelationshipType(Person child)
        {
            return child.OwnedDogs;
        }

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            // Each call builds a new fixed-text field.
            return new BindableField<string>("Add an owner");
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string>("Remove selected owner");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            // The tooltip title repeats the add link's own text.
            return new BindableField<string>("Add an owner");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return new BindableField<string>("Click here to add an owner of this dog.");
        }

        /// <summary>
        /// The cells follow the column order of GetColumns, as in PersonListViewSettings.
        /// </summary>
        protected override BindableListViewItem GetBindableListViewItemForItem(KeyValuePair<Guid, Person> item)
        {
            // The person itself is the row's bound item; the Guid key is not used for display.
            return new BindableListViewItem(item.Value,
                                            item.Value.DisplayName,
                                            item.Value.FirstName,
                                            item.Value.LastName);
        }

        protected override BindableListViewColumn[] GetColumns()
        {
            // Reordering these headers means reordering the cells built for each row to match.
            return new BindableListViewColumn[]
                   {
                       new BindableListViewColumn("Display Name"),
                       new BindableListViewColumn("First Name"),
                       new BindableListViewColumn("Last Name"),
                   };
        }
    }
}
