/*
 * A wizard page that shows a single-selection list, optional Add/Edit/Delete links below it, and
 * an optional collapsible filter strip above it. With no filter body the strip is hidden.
 * Otherwise the filter body is docked into FilterBodyPanel, and the strip starts collapsed to its
 * caption height. The expansion button's "+" or "-" text is the only record of the collapsed or
 * expanded state.
 */
using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ChooseFromListWizardBody : DalmeTia.KennelKeeper.BusinessLogic.WizardBody
    {
        private ListFilterBody _listFilterBody = null;

        public ChooseFromListWizardBody()
        {
            InitializeComponent();
        }

        public ChooseFromListWizardBody(ListFilterBody listFilterBody, bool hideAddLinkLabel, bool hideEditLinkLabel, bool hideDeleteLinkLabel)
        {
            InitializeComponent();

            _listFilterBody = listFilterBody;

            if (_listFilterBody == null)
            {
                _filterPanel.Visible = false;
            }
            else
            {
                RenderFilter(listFilterBody);
            }

            // When all three links are hidden, the whole link row is hidden too, so the list can
            // fill that space.
            if (hideAddLinkLabel && hideEditLinkLabel && hideDeleteLinkLabel)
                _linkLabelPanel.Visible = false;

            AddBindableLinkLabel.Visible = !hideAddLinkLabel;
            EditBindableLinkLabel.Visible = !hideEditLinkLabel;
            DeleteBindableLinkLabel.Visible = !hideDeleteLinkLabel;
        }

        private void RenderFilter(ListFilterBody listFilterBody)
        {
            listFilterBody.Dock = DockStyle.Fill;
            FilterBodyPanel.Controls.Add(listFilterBody);
            SetFilterPanelSize(false);
        }

        private void _filterExpansionButton_Click(object sender, EventArgs e)
        {
            if (_filterExpansionButton.Text == "+")
            {
                _filterExpansionButton.Text = "-";
                SetFilterPanelSize(true);
            }
            else
            {
                _filterExpansionButton.Text = "+";
                SetFilterPanelSize(false);
            }
        }

        /// <summary>
        /// The expanded height is the caption height plus the filter's SuggestedHeight, for example
        /// 21 + 150 = 171. This branch needs _listFilterBody to be set.
        /// </summary>
        private void SetFilterPanelSize(bool expanded)
        {
            if (expanded)
                _filterPanel.Height =  _filterCaptionPanel.Height + _listFilterBody.SuggestedHeight;
            else
                _filterPanel.Height = _filterCaptionPanel.Height;
        }

        /// <summary>
        /// Reapplies the height that the current "+" or "-" state calls for, so layout changes
        /// cannot leave the strip at some other height.
        /// </summary>
        private void _filterPanel_Resize(object sender, EventArgs e)
        {
            if (_filterExpansionButton.Text == "+")
                SetFilterPanelSize(false);
            else
                SetFilterPanelSize(true);
        }
    }
}
