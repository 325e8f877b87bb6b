namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class DogCategoryNameDescriptionWizardBody : DalmeTia.KennelKeeper.BusinessLogic.WizardBody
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
            this.NameLabeledBindableTextBox = new Binding.Controls.LabeledBindableTextBox();
            this.DescriptionLabeledBindableTextBox = new Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.NameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.DescriptionLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // _NameLabeledBindableTextBox
            // 
            this.NameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.NameLabeledBindableTextBox.Name = "_NameLabeledBindableTextBox";
            this.NameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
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
            this.DescriptionLabeledBindableTextBox.Size = new System.Drawing.Size(324, 144);
            this.DescriptionLabeledBindableTextBox.TabIndex = 1;
            this.DescriptionLabeledBindableTextBox.Text = "Category Description: ";
            // 
            // CategoryWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "CategoryWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox NameLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox DescriptionLabeledBindableTextBox;
    }
}
