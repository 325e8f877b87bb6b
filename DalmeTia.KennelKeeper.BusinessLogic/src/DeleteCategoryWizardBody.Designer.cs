namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class DeleteCategoryWizardBody
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.NameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.DescriptionLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(300, 13);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "The following category will be deleted. Press Finish to confirm.";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.NameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.DescriptionLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(770, 411);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // NameLabeledBindableTextBox
            // 
            this.NameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.NameLabeledBindableTextBox.Name = "NameLabeledBindableTextBox";
            this.NameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.NameLabeledBindableTextBox.ReadOnly = true;
            this.NameLabeledBindableTextBox.Size = new System.Drawing.Size(324, 30);
            this.NameLabeledBindableTextBox.TabIndex = 0;
            this.NameLabeledBindableTextBox.Text = "Category Name:";
            // 
            // DescriptionLabeledBindableTextBox
            // 
            this.DescriptionLabeledBindableTextBox.Location = new System.Drawing.Point(333, 3);
            this.DescriptionLabeledBindableTextBox.Multiline = true;
            this.DescriptionLabeledBindableTextBox.Name = "DescriptionLabeledBindableTextBox";
            this.DescriptionLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.DescriptionLabeledBindableTextBox.ReadOnly = true;
            this.DescriptionLabeledBindableTextBox.Size = new System.Drawing.Size(324, 144);
            this.DescriptionLabeledBindableTextBox.TabIndex = 1;
            this.DescriptionLabeledBindableTextBox.Text = "Category Description:";
            // 
            // DeleteCategoryWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.messageLabel);
            this.Name = "DeleteCategoryWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox NameLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox DescriptionLabeledBindableTextBox;
    }
}
