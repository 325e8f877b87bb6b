/*
 * Wizard step that lists the dogs shown in one picture. The rows are DogPicture link objects taken
 * from the picture's PictureDogPictures, not dogs, and each row shows the registered name of the
 * dog that the link points to. The base step is told that each link's Picture relationship leads
 * back to the picture. Removing rows deletes the links themselves. The remaining members supply
 * fixed link label texts, tooltip texts, the title, the single list column and one help tip.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System;
using Entity = DalmeTia.KennelKeeper.DataModel.Picture;
using ChildEntity = DalmeTia.KennelKeeper.DataModel.DogPicture;
using Wizard = DalmeTia.KennelKeeper.BusinessLogic.PicturedDogChildListWizard;
using Step = DalmeTia.KennelKeeper.BusinessLogic.PicturedDogChildListWizardStep;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Represents a step that allows users to specify the child dogs of an entity.
    /// </summary>
    public sealed class PicturedDogChildListWizardStep : ChildListWizardStep<Entity, ChildEntity>
    {
        #region Constructors

        /// <summary>
        /// Creates a new PicturedDogChildListWizardStep object.
        /// </summary>
        /// <param name="entity">A Picture entity.</param>
        /// <param name="unremovableChildren">A collection of dog pictures that should not be removed in this step.</param>
        public PicturedDogChildListWizardStep ( Entity entity, params ChildEntity[] unremovableChildren )
            : base ( entity, unremovableChildren )
        {
        }

        #endregion

        #region Methods

        protected override IRelationship<ChildEntity, Entity> GetChildRelationshipType ( ChildEntity child )
        {
            // The reverse side of each link is its Picture relationship, which ties it back to the
            // entity being edited.
            return child.Picture;
        }

        /// <summary>
        /// Each removed DogPicture is also the dog's own copy of the picture: it is deleted, so
        /// that it leaves the dog's list too. The picture stays.
        /// </summary>
        protected override void Remove(IList<ChildEntity> childrenToRemove)
        {
            // Each link is deleted in the order given; an empty list does nothing.
            foreach (ChildEntity child in childrenToRemove)
            {
                child.Delete();
            }
        }

        #endregion

        #region Properties

        protected override MultiRelationship<Entity, ChildEntity> Children
        {
            // The children are the picture's DogPicture links, so adding or removing a row changes
            // links, not Dog records.
            get { return this.Entity.PictureDogPictures; }
        }

        #endregion

        #region GetBindableField methods

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            // Each of these methods wraps a constant string in a new bindable field on each call;
            // none of the texts change while the step is shown.
            return new BindableField<string> ( "Add a pictured dog" );
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string> ( "Remove selected pictured dog" );
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            return new BindableField<string> ( "Add a pictured dog" );
        }

        protected override IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return new BindableField<string> ( "Click here to add a dog pictured by this picture." );
        }

        #endregion GetBindableField methods

        #region Generate Text and Methods

        public override string Title
        {
            get { return "Enter dogs pictured by this picture"; }
        }

        #endregion Generate Text and Methods

        #region BindableListView methods

        protected override BindableListViewItem GetBindableListViewItemForItem(
            KeyValuePair<Guid, ChildEntity> item )
        {
            // The row keeps the link object as its value, while its text is the registered name
            // reached through the link's Dog relationship and its Child.
            return new BindableListViewItem ( item.Value,
                                              item.Value.Dog.Child.RegisteredName);
        }

        protected override BindableListViewColumn[] GetColumns()
        {
            // One column, matching the single text value given to each row.
            return new BindableListViewColumn[] 
                {
                    new BindableListViewColumn ( "Registered Name" )
                };
        }
        #endregion BindableListView methods

        #region Tip Creation

        public override List<Tip> Tips
        {
            get
            {
                // Built fresh on each read, like the other tip lists.
                return new List<Tip> {
                    new Tip ( "What are pictured dogs?",
                              "Pictured dogs are dogs that are shown in the picture. Adding a dog to this list will " +
							  "cause this picture to be associated with that dog, and for the picture to appear on that dog's " +
							  "webpage." )
                     };
            }
        }
        #endregion
    }
}
