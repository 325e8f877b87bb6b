/*
 * Lists a dog's breeders as person rows with Display Name, First Name and Last Name columns. The
 * base class gets the link from both ends: Children gives the dog's Breeders, and
 * GetChildRelationshipType gives each person's BredDogs. The remaining overrides supply fixed
 * texts for the add and remove links and for the add tooltip.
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
    /// Lists the breeders of a dog, with links to add one or remove the selected ones.
    /// </summary>
    public sealed class BreederChildListWizardStep : ChildListWizardStep<Dog, Person>
    {
        /// <summary>
        /// With params, a caller that names no unremovable breeders passes an empty array, not
        /// null.
        /// </summary>
        public BreederChildListWizardStep(Dog entity, params Person[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            // The title uses the invariant culture, so it does not depend on the user's regional
            // settings.
            get { return string.Format(CultureInfo.InvariantCulture, "Enter breeders of {0}", Entity.GetDisplayName()); }
        }

        protected override MultiRelationship<Dog, Person> Children
        {
            get { return Entity.Breeders; }
        }

        /// <summary>
        /// As in BreederChildListWizard: the person's bred dogs are the other side of the link.
        /// </summary>
        protected override IRelationship<Person, Dog> GetChildRelationshipType(Person child)
        {
            return child.BredDogs;
        }

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            // Each call builds a new field; nothing is cached, unlike the lazily kept link fields
            // of the choose steps.
            return new BindableField<string>("Add a breeder");
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string>("Remove selected breeder");
        }

        /// <summary>
        /// The tooltip title uses the same words as the add link text.
        /// </summary>
        protected override IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            return new BindableField<string>("Add a breeder");
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return new BindableField<string>("Click here to add a breeder of this dog.");
        }

        /// <summary>
        /// The cells follow the column order of GetColumns, as in PersonListViewSettings.
        /// </summary>
        protected override BindableListViewItem GetBindableListViewItemForItem(KeyValuePair<Guid, Person> item)
        {
            // item.Key, the person's Guid, is not shown; the row is bound to the Person itself.
            // Its name fields are passed as they are, not as copied strings.
            return new BindableListViewItem(item.Value,
                                            item.Value.DisplayName,
                                            item.Value.FirstName,
                                            item.Value.LastName);
        }

        protected override BindableListViewColumn[] GetColumns()
        {
            // If a column is added or reordered here, the cell list built for each row must change
            // in the same way, or values will appear under the wrong headings.
            return new BindableListViewColumn[]
                   {
                       new BindableListViewColumn("Display Name"),
                       new BindableListViewColumn("First Name"),
                       new BindableListViewColumn("Last Name"),
                   };
        }
    }
}
