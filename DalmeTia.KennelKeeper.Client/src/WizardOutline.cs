/*
 * Mirrors the controller's wizard tree in a TreeView and rebuilds every node whenever the
 * controller raises Changed. CreateNode walks parent wizards recursively, tags each node with its
 * wizard, remembers the active leaf's node and subscribes a handler that keeps the node text in
 * step with the wizard's outline text. Those subscriptions are kept in _outlineTexts so
 * ReleaseOutlineTexts can remove them before each rebuild and on dispose. A selection made by the
 * user asks the controller to jump to that wizard, while the selection set during a rebuild is
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// Tree of the active wizard and its children, the active one selected; choosing another one
    /// jumps to it.
    /// </summary>
    public class WizardOutline : UserControl
    {
        private WizardController _wizardController;
        private TreeView _treeView;
        /// <summary>
        /// Each outline-text field is paired with the exact delegate subscribed to it, because an
        /// anonymous handler can only be removed with that same instance.
        /// </summary>
        private List<KeyValuePair<IBindableField<string>, EventHandler<EventArgs>>> _outlineTexts = new List<KeyValuePair<IBindableField<string>, EventHandler<EventArgs>>>();
        /// <summary>
        /// Set by CreateNode when it meets the controller's ActiveLeaf, then selected by
        /// UpdateOutline.
        /// </summary>
        private TreeNode _activeLeafNode;

        public WizardOutline(WizardController wizardController)
        {
            _wizardController = wizardController;

            _treeView = new TreeView();
            _treeView.Dock = DockStyle.Fill;
            // Keeps the active wizard's highlight visible while the tree does not have focus.
            _treeView.HideSelection = false;
            _treeView.AfterSelect += TreeView_AfterSelect;
            Controls.Add(_treeView);

            _wizardController.Changed += WizardController_Changed;
            // The first tree is built here, because Changed only reports later changes.
            UpdateOutline();
        }

        private void WizardController_Changed(object sender, EventArgs e)
        {
            UpdateOutline();
        }

        private void UpdateOutline()
        {
            // The old handlers go first, so fields of wizards that are no longer shown stop
            // writing to removed nodes.
            ReleaseOutlineTexts();
            // BeginUpdate and EndUpdate suppress redrawing while the whole tree is cleared and
            // rebuilt.
            _treeView.BeginUpdate();
            _treeView.Nodes.Clear();
            if (_wizardController.ActiveWizard != null)
            {
                _treeView.Nodes.Add(CreateNode(_wizardController.ActiveWizard));
                _treeView.ExpandAll();
                _treeView.SelectedNode = _activeLeafNode;
            }
            _treeView.EndUpdate();
        }

        private TreeNode CreateNode(IWizard wizard)
        {
            IBindableField<string> outlineText = wizard.BindableOutlineText;
            TreeNode node = new TreeNode(outlineText.Value);
            node.Tag = wizard;
            // Outline texts may follow what is typed, e.g. a person's name.
            EventHandler<EventArgs> handler = delegate(object sender, EventArgs e) { node.Text = outlineText.Value; };
            // The delegate captures this node, so each node follows only its own wizard's text.
            outlineText.ValueChanged += handler;
            _outlineTexts.Add(new KeyValuePair<IBindableField<string>, EventHandler<EventArgs>>(outlineText, handler));
            // Compared by reference against the controller's active leaf.
            if (wizard == _wizardController.ActiveLeaf)
            {
                _activeLeafNode = node;
            }

            IParentWizard parentWizard = wizard as IParentWizard;
            if (parentWizard != null)
            {
                // The recursion builds the full subtree, so a leaf at any depth can be the
                // selected one.
                foreach (IWizard child in parentWizard.Children)
                {
                    node.Nodes.Add(CreateNode(child));
                }
            }
            return node;
        }

        private void ReleaseOutlineTexts()
        {
            foreach (KeyValuePair<IBindableField<string>, EventHandler<EventArgs>> pair in _outlineTexts)
            {
                pair.Key.ValueChanged -= pair.Value;
            }
            _outlineTexts.Clear();
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selections made by UpdateOutline come with TreeViewAction.Unknown.
            if (e.Action != TreeViewAction.Unknown)
            {
                // The node's Tag holds the wizard that CreateNode stored for it.
                _wizardController.JumpToWizard((IWizard)e.Node.Tag);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The controller outlives this control, so unsubscribing keeps it from calling
                // into a disposed tree.
                _wizardController.Changed -= WizardController_Changed;
                ReleaseOutlineTexts();
            }
            base.Dispose(disposing);
        }
    }
}
