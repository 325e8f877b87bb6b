using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Child list step specialised for the pictures of an entity, shown as thumbnails of each
    /// link's own copy of the picture.
    /// </summary>
    public abstract class PictureChildListWizardStep<TParent, TEntityPicture> : ChildListWizardStep<TParent, TEntityPicture>
        where TParent : Entity<TParent>, new()
        where TEntityPicture : EntityPicture<TEntityPicture, TParent>, new()
    {
        protected PictureChildListWizardStep(TParent entity, params TEntityPicture[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        protected override IBindableField<string> GetAddLinkLabelTextBindableField()
        {
            return new BindableField<string>("Add a picture");
        }

        protected override IBindableField<string> GetRemoveLinkLabelTextBindableField()
        {
            return new BindableField<string>("Remove selected picture");
        }

        protected override View View
        {
            get { return View.LargeIcon; }
        }

        protected override BindableListViewItem GetBindableListViewItemForItem(KeyValuePair<Guid, TEntityPicture> item)
        {
            return new BindableListViewItem(item.Value, new IBindableField<string>[] { }, item.Value.ThumbnailData);
        }

        /// <summary>
        /// Each removed link is the parent's own copy of a picture, listed by the picture too:
        /// it is deleted, so that it leaves both lists.
        /// </summary>
        protected override void Remove(IList<TEntityPicture> childrenToRemove)
        {
            foreach (TEntityPicture child in childrenToRemove)
            {
                child.Delete();
            }
        }

        /// <summary>
        /// No text columns: the rows are thumbnails only.
        /// </summary>
        protected override BindableListViewColumn[] GetColumns()
        {
            return new BindableListViewColumn[] { };
        }
    }
}
