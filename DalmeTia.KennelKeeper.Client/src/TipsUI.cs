/*
 * Lists tip titles as links for whichever wizard step is active, or three general tips when no
 * step is active. The list is refreshed in the constructor and on every Changed event from the
 * wizard controller. AddTips keeps a pool of LinkLabels, growing or shrinking it to match the tip
 * count and then rewriting each label's Tag and Text, so labels are reused rather than rebuilt.
 * Clicking a label passes its Tag, the Tip, to ApplicationController.OnShowTip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    public class TipsUI : UserControl
    {
        private List<LinkLabel> _tipLinkLabels = new List<LinkLabel>();
        private IWizardController _wizardController;

        public TipsUI(IWizardController wizardController)
        {
            // The controller is required because UpdateTips reads its ActiveStep immediately and
            // again on every change.
            if (wizardController == null) { throw new ArgumentNullException("wizardController"); }

            InitializeComponent();

            _wizardController = wizardController;
            _wizardController.Changed += _wizardController_Changed;

            UpdateTips();
        }

        private void _wizardController_Changed(object sender, EventArgs e)
        {
            UpdateTips();
        }

        private void linkLabel_Click(object sender, EventArgs e)
        {
            // Tag always holds the Tip set by AddTips, so this cast holds for every pooled label.
            ApplicationController.OnShowTip((Tip)((LinkLabel)sender).Tag);
        }

        private void UpdateTips()
        {
            // Layout is suspended while labels are added, removed and retitled, so the panel lays
            // out once at ResumeLayout.
            SuspendLayout();
            if (_wizardController.ActiveStep == null)
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("Where should I start?", "Although you can start entering any data you wish, it is recommended that you start by entering dogs. This will allow you to see your website with populated data as you enter other information."));
                tips.Add(new Tip("What is the Recent Dog list?", "The Recent Dog list contains the last five dogs that were added or edited. Clicking on a dog in this list will bring up the editor for that dog. This provides quick access to recent dogs."));
                tips.Add(new Tip("What is the To Do list?", "The To Do list contains any To Do items that are outstanding. A To Do is created when a dog or person is partially, but not fully populated. This typically happens when creating a related dog or person. Rather than fully populating the related dog or person, only the very basic information is populated, and any remaining information is populated later."));
                AddTips(tips);
            }
            else
            {
                AddTips(_wizardController.ActiveStep.Tips);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Example: with 3 pooled labels and a step that has 1 tip, the second loop removes the
        /// last two labels and label 0 gets the tip. With 0 tips every label is removed and
        /// labelNone shows.
        /// </summary>
        private void AddTips(List<Tip> tips)
        {
            while (_tipLinkLabels.Count < tips.Count)
            {
                LinkLabel newLabel = new LinkLabel();
                newLabel.AutoSize = true;
                newLabel.Padding = new Padding(5);
                newLabel.Click += linkLabel_Click;
                // New labels go after labelNone, which the designer placed first in the same flow
                // panel.
                _bodyFlowLayoutPanel.Controls.Add(newLabel);
                _tipLinkLabels.Add(newLabel);
            }

            while (_tipLinkLabels.Count > tips.Count)
            {
                _bodyFlowLayoutPanel.Controls.Remove(_tipLinkLabels[_tipLinkLabels.Count - 1]);
                _tipLinkLabels.RemoveAt(_tipLinkLabels.Count - 1);
            }

            // labelNone stays in the panel at all times and is only hidden or shown.
            labelNone.Visible = (tips.Count == 0);

            for (int i = 0; i < tips.Count; i++)
            {
                Tip thisTip = tips[i];
                LinkLabel thisFieldLinkLabel = _tipLinkLabels[i];
                thisFieldLinkLabel.Tag = thisTip;
                thisFieldLinkLabel.Text = thisTip.Title;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._titlePanel = new System.Windows.Forms.Panel();
            this._titleLabel = new System.Windows.Forms.Label();
            this._bodyFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labelNone = new System.Windows.Forms.Label();
            this._titlePanel.SuspendLayout();
            this._bodyFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _titlePanel
            // 
            this._titlePanel.Controls.Add(this._titleLabel);
            this._titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._titlePanel.Location = new System.Drawing.Point(0, 0);
            this._titlePanel.Name = "_titlePanel";
            this._titlePanel.Size = new System.Drawing.Size(150, 29);
            this._titlePanel.TabIndex = 0;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.Location = new System.Drawing.Point(9, 5);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(39, 17);
            this._titleLabel.TabIndex = 0;
            this._titleLabel.Text = "Tips";
            // 
            // _bodyFlowLayoutPanel
            // 
            this._bodyFlowLayoutPanel.AutoScroll = true;
            this._bodyFlowLayoutPanel.Controls.Add(this.labelNone);
            this._bodyFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bodyFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._bodyFlowLayoutPanel.Location = new System.Drawing.Point(0, 29);
            this._bodyFlowLayoutPanel.Name = "_bodyFlowLayoutPanel";
            this._bodyFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this._bodyFlowLayoutPanel.Size = new System.Drawing.Size(150, 184);
            this._bodyFlowLayoutPanel.TabIndex = 1;
            this._bodyFlowLayoutPanel.WrapContents = false;
            // 
            // labelNone
            // 
            this.labelNone.AutoSize = true;
            this.labelNone.Location = new System.Drawing.Point(8, 5);
            this.labelNone.Name = "labelNone";
            this.labelNone.Padding = new System.Windows.Forms.Padding(5);
            this.labelNone.Size = new System.Drawing.Size(55, 23);
            this.labelNone.TabIndex = 0;
            this.labelNone.Text = "<None>";
            // 
            // TipsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bodyFlowLayoutPanel);
            this.Controls.Add(this._titlePanel);
            this.Name = "TipsUI";
            this.Size = new System.Drawing.Size(150, 213);
            this._titlePanel.ResumeLayout(false);
            this._titlePanel.PerformLayout();
            this._bodyFlowLayoutPanel.ResumeLayout(false);
            this._bodyFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel _titlePanel;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.FlowLayoutPanel _bodyFlowLayoutPanel;
        private System.Windows.Forms.Label labelNone;
    }
}
