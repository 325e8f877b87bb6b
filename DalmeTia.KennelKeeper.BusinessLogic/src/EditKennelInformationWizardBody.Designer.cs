namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class EditKennelInformationWizardBody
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.KennelNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.KennelNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // KennelNameLabeledBindableTextBox
            // 
            this.KennelNameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.KennelNameLabeledBindableTextBox.Name = "KennelNameLabeledBindableTextBox";
            this.KennelNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.KennelNameLabeledBindableTextBox.Size = new System.Drawing.Size(324, 30);
            this.KennelNameLabeledBindableTextBox.TabIndex = 0;
            this.KennelNameLabeledBindableTextBox.Text = "Kennel Name:";
            // 
            // EditKennelInformationWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "EditKennelInformationWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox KennelNameLabeledBindableTextBox;
    }
}
