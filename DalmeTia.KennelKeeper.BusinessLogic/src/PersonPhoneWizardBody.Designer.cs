namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class PersonPhoneWizardBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Binding.Controls.LabeledBindableTextBox HomePhoneLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox WorkPhoneLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox FaxLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox CellLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox PagerLabeledBindableTextBox;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.HomePhoneLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.WorkPhoneLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.FaxLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.CellLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.PagerLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.HomePhoneLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.WorkPhoneLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.FaxLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.CellLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.PagerLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(824, 424);
            this.flowLayoutPanel1.TabIndex = 7;

            this.HomePhoneLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.HomePhoneLabeledBindableTextBox.Name = "HomePhoneLabeledBindableTextBox";
            this.HomePhoneLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.HomePhoneLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.HomePhoneLabeledBindableTextBox.TabIndex = 7;
            this.HomePhoneLabeledBindableTextBox.Text = "Home";

            this.WorkPhoneLabeledBindableTextBox.Location = new System.Drawing.Point(3, 39);
            this.WorkPhoneLabeledBindableTextBox.Name = "WorkPhoneLabeledBindableTextBox";
            this.WorkPhoneLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.WorkPhoneLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.WorkPhoneLabeledBindableTextBox.TabIndex = 8;
            this.WorkPhoneLabeledBindableTextBox.Text = "Work";

            this.FaxLabeledBindableTextBox.Location = new System.Drawing.Point(3, 75);
            this.FaxLabeledBindableTextBox.Name = "FaxLabeledBindableTextBox";
            this.FaxLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FaxLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.FaxLabeledBindableTextBox.TabIndex = 9;
            this.FaxLabeledBindableTextBox.Text = "Fax";

            this.CellLabeledBindableTextBox.Location = new System.Drawing.Point(3, 111);
            this.CellLabeledBindableTextBox.Name = "CellLabeledBindableTextBox";
            this.CellLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.CellLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.CellLabeledBindableTextBox.TabIndex = 10;
            this.CellLabeledBindableTextBox.Text = "Cell";

            this.PagerLabeledBindableTextBox.Location = new System.Drawing.Point(3, 147);
            this.PagerLabeledBindableTextBox.Name = "PagerLabeledBindableTextBox";
            this.PagerLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.PagerLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.PagerLabeledBindableTextBox.TabIndex = 11;
            this.PagerLabeledBindableTextBox.Text = "Pager";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "PersonPhoneWizardBody";
            this.Size = new System.Drawing.Size(824, 424);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
