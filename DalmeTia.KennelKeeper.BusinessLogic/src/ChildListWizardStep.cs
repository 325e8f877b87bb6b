/*
 * Lists the child entities of a parent in a wizard step, with an add link and a remove link.
 * GetWizardBody builds the list view settings from the Children relationship, turns each entry
 * into a row through GetBindableListViewItemForItem, and binds the settings and both links to a
 * new ChildListWizardBody. The add link calls OnGoToNewWizard. The remove link passes a copy of
 * the current selection to Remove, which unrelates each child from Children. The list view
 * settings exist only after GetWizardBody has run, and Dispose releases them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Subclasses supply the column layout, the row builder, the link texts, the Children
    /// relationship and the relationship used to unrelate each child.
    /// </summary>
    public abstract class ChildListWizardStep<TParent, TChild> : EntityWizardStep<TParent>
        where TParent : Entity<TParent>, new()
        where TChild : Entity<TChild>, new()
    {
        /// <summary>
        /// Holds UI binding state, so it is left out of serialization. It stays null until
        /// GetWizardBody assigns it.
        /// </summary>
        [NonSerialized]
        private MultiSelectBindableListViewSettings<TChild> _multiSelectBindableListViewSettings;
        /// <summary>
        /// Children that the remove link must never act on. This can be null if a caller passes
        /// null explicitly; with no arguments, params gives an empty array.
        /// </summary>
        private readonly TChild[] _unremovableChildren;

        protected ChildListWizardStep(TParent entity, params TChild[] unremovableChildren)
            : base(entity)
        {
            _unremovableChildren = unremovableChildren;
        }

        public sealed override WizardBody GetWizardBody()
        {
            ChildListWizardBody body = new ChildListWizardBody();

            // Each key/child pair in Children becomes one row. DefaultSortColumn indexes into the
            // array returned by GetColumns.
            _multiSelectBindableListViewSettings = new MultiSelectBindableListViewSettings<TChild>(
                GetColumns(),
                new DictionaryBindableListViewItemList<Guid, TChild>(
                    Children,
                    GetBindableListViewItemForItem),
                DefaultSortColumn);
            _multiSelectBindableListViewSettings.View = 
                new BindableField<View>(View);

            BindableLinkLabelSettings addLinkLabelSettings = new BindableLinkLabelSettings(
                GetAddLinkLabelTextBindableField());
            addLinkLabelSettings.ToolTipTitle = GetAddLinkLabelToolTipTitleBindableField();
            addLinkLabelSettings.ToolTipText = GetAddLinkLabelToolTipTextBindableField();
            addLinkLabelSettings.Click += addLinkLabelSettings_Click;

            BindableLinkLabelSettings removeLinkLabelSettings = new BindableLinkLabelSettings(
                GetRemoveLinkLabelTextBindableField());
            // Tied to SelectedValues. An empty selection disables the link, and so does a
            // selection that contains any unremovable child, even if other selected children could
            // be removed.
            removeLinkLabelSettings.Enabled = new CalculatedBindableField<bool>(
                delegate
                {
                    if (_multiSelectBindableListViewSettings.
                        SelectedItems.Count == 0)
                    {
                        return false;
                    }

                    if (_unremovableChildren != null)
                    {
                        foreach (TChild unremovableChild in 
                            _unremovableChildren)
                        {
                            if (_multiSelectBindableListViewSettings.
                                SelectedValues.Contains(unremovableChild))
                            {
                                return false;
                            }
                        }
                    }

                    return true;
                },
                _multiSelectBindableListViewSettings.SelectedValues);
            removeLinkLabelSettings.Click += removeLinkLabelSettings_Click;

            body.BindableListView.Bind(_multiSelectBindableListViewSettings);
            body.AddBindableLinkLabel.Bind(addLinkLabelSettings);
            body.RemoveBindableLinkLabel.Bind(removeLinkLabelSettings);

            return body;
        }

        /// <summary>
        /// Settings are disposed only on an explicit dispose that has not already run. The null
        /// check covers a step whose body was never built. The base class is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    if(_multiSelectBindableListViewSettings != null)
                    {
                        _multiSelectBindableListViewSettings.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }

        protected abstract IBindableField<string> GetAddLinkLabelTextBindableField();

        protected abstract IBindableField<string> GetRemoveLinkLabelTextBindableField();

        /// <summary>
        /// Details view by default. Subclasses can override it, and the value is read once per
        /// GetWizardBody call.
        /// </summary>
        protected virtual View View
        {
            get
            {
                return View.Details;
            }
        }

        /// <summary>
        /// 0 sorts by the first column returned by GetColumns.
        /// </summary>
        protected virtual int DefaultSortColumn
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Null leaves the add link without a tooltip title; the text below works the same way.
        /// </summary>
        protected virtual IBindableField<string> GetAddLinkLabelToolTipTitleBindableField()
        {
            return null;
        }

        protected virtual IBindableField<string> GetAddLinkLabelToolTipTextBindableField()
        {
            return null;
        }

        protected abstract BindableListViewItem GetBindableListViewItemForItem(
            KeyValuePair<Guid, TChild> item);

        protected abstract BindableListViewColumn[] GetColumns();

        protected abstract IRelationship<TChild, TParent> GetChildRelationshipType(
            TChild child);

        /// <summary>
        /// Unrelates each child in turn, using the relationship that GetChildRelationshipType picks
        /// for that child. Overrides can add their own handling around removal.
        /// </summary>
        protected virtual void Remove(IList<TChild> childrenToRemove)
        {
            foreach (TChild child in childrenToRemove)
            {
                Children.Unrelate(GetChildRelationshipType(child));
            }
        }

        protected abstract MultiRelationship<TParent, TChild> Children { get; }

        private void RemoveSelected()
        {
            // Copies the live selection into a separate list, so Remove gets an IList that does
            // not change as children are unrelated.
            List<TChild> selectedChildren = new List<TChild>();

            foreach (TChild selectedChild in _multiSelectBindableListViewSettings.SelectedValues)
            {
                selectedChildren.Add(selectedChild);
            }

            Remove(selectedChildren);
        }

        private void addLinkLabelSettings_Click(object sender, EventArgs e)
        {
            OnGoToNewWizard();
        }

        private void removeLinkLabelSettings_Click(object sender, EventArgs e)
        {
            RemoveSelected();
        }
    }
}
