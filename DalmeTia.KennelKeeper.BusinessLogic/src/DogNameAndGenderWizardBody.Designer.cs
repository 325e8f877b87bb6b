namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class DogNameAndGenderWizardBody {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.PrefixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.RegisteredNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.SuffixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.GenderLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.PrefixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.RegisteredNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.SuffixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.GenderLabeledBindableComboBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1284, 742);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // PrefixLabeledBindableComboBox
            // 
            this.PrefixLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.PrefixLabeledBindableComboBox.Name = "PrefixLabeledBindableComboBox";
            this.PrefixLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.PrefixLabeledBindableComboBox.Size = new System.Drawing.Size(160, 31);
            this.PrefixLabeledBindableComboBox.TabIndex = 0;
            this.PrefixLabeledBindableComboBox.Text = "Prefix";
            // 
            // RegisteredNameLabeledBindableTextBox
            // 
            this.RegisteredNameLabeledBindableTextBox.Location = new System.Drawing.Point(169, 3);
            this.RegisteredNameLabeledBindableTextBox.Name = "RegisteredNameLabeledBindableTextBox";
            this.RegisteredNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.RegisteredNameLabeledBindableTextBox.Size = new System.Drawing.Size(294, 30);
            this.RegisteredNameLabeledBindableTextBox.TabIndex = 1;
            this.RegisteredNameLabeledBindableTextBox.Text = "Registered Name";
            // 
            // SuffixLabeledBindableComboBox
            // 
            this.SuffixLabeledBindableComboBox.Location = new System.Drawing.Point(469, 3);
            this.SuffixLabeledBindableComboBox.Name = "SuffixLabeledBindableComboBox";
            this.SuffixLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.SuffixLabeledBindableComboBox.Size = new System.Drawing.Size(160, 31);
            this.SuffixLabeledBindableComboBox.TabIndex = 2;
            this.SuffixLabeledBindableComboBox.Text = "Suffix";
            // 
            // GenderLabeledBindableComboBox
            // 
            this.GenderLabeledBindableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GenderLabeledBindableComboBox.Location = new System.Drawing.Point(635, 3);
            this.GenderLabeledBindableComboBox.Name = "GenderLabeledBindableComboBox";
            this.GenderLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.GenderLabeledBindableComboBox.Size = new System.Drawing.Size(141, 31);
            this.GenderLabeledBindableComboBox.TabIndex = 3;
            this.GenderLabeledBindableComboBox.Text = "Gender";
            // 
            // DogNameAndGenderWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DogNameAndGenderWizardBody";
            this.Size = new System.Drawing.Size(1284, 742);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Binding.Controls.LabeledBindableTextBox RegisteredNameLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableComboBox GenderLabeledBindableComboBox;
        internal Binding.Controls.LabeledBindableComboBox PrefixLabeledBindableComboBox;
        internal Binding.Controls.LabeledBindableComboBox SuffixLabeledBindableComboBox;

    }
}
