#pragma warning disable 1591

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ChildListWizardBody
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel _linkLabelPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableListView BindableListView;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel AddBindableLinkLabel;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel RemoveBindableLinkLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._linkLabelPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.AddBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.RemoveBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.BindableListView = new DalmeTia.KennelKeeper.Binding.Controls.BindableListView();
            this._linkLabelPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _linkLabelPanel
            // 
            this._linkLabelPanel.Controls.Add(this.flowLayoutPanel1);
            this._linkLabelPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._linkLabelPanel.Location = new System.Drawing.Point(0, 712);
            this._linkLabelPanel.Name = "_linkLabelPanel";
            this._linkLabelPanel.Size = new System.Drawing.Size(1293, 30);
            this._linkLabelPanel.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.AddBindableLinkLabel);
            this.flowLayoutPanel1.Controls.Add(this.RemoveBindableLinkLabel);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1293, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // AddBindableLinkLabel
            // 
            this.AddBindableLinkLabel.AutoSize = true;
            this.AddBindableLinkLabel.Location = new System.Drawing.Point(8, 5);
            this.AddBindableLinkLabel.Name = "AddBindableLinkLabel";
            this.AddBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.AddBindableLinkLabel.TabIndex = 3;
            this.AddBindableLinkLabel.TabStop = true;
            this.AddBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // RemoveBindableLinkLabel
            // 
            this.RemoveBindableLinkLabel.AutoSize = true;
            this.RemoveBindableLinkLabel.Location = new System.Drawing.Point(113, 5);
            this.RemoveBindableLinkLabel.Name = "RemoveBindableLinkLabel";
            this.RemoveBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.RemoveBindableLinkLabel.TabIndex = 4;
            this.RemoveBindableLinkLabel.TabStop = true;
            this.RemoveBindableLinkLabel.Text = "bindableLinkLabel2";
            // 
            // BindableListView
            // 
            this.BindableListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BindableListView.FullRowSelect = true;
            this.BindableListView.HideSelection = false;
            this.BindableListView.Location = new System.Drawing.Point(0, 0);
            this.BindableListView.MultiSelect = false;
            this.BindableListView.Name = "BindableListView";
            this.BindableListView.ShowItemToolTips = true;
            this.BindableListView.Size = new System.Drawing.Size(1293, 712);
            this.BindableListView.TabIndex = 4;
            this.BindableListView.UseCompatibleStateImageBehavior = false;
            this.BindableListView.View = System.Windows.Forms.View.Details;
            // 
            // ChildListWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BindableListView);
            this.Controls.Add(this._linkLabelPanel);
            this.Name = "ChildListWizardBody";
            this.Size = new System.Drawing.Size(1293, 742);
            this._linkLabelPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

#pragma warning restore 1591
