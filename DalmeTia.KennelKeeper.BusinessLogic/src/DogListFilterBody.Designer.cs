namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class DogListFilterBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.RegisteredNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.GenderLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.DateOfBirthAfterLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.DateOfBirthBeforeLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.PrefixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.SuffixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.PrefixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.RegisteredNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.SuffixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.GenderLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.DateOfBirthAfterLabeledBindableDatePicker);
            this.flowLayoutPanel1.Controls.Add(this.DateOfBirthBeforeLabeledBindableDatePicker);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(423, 215);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // RegisteredNameLabeledBindableTextBox
            // 
            this.RegisteredNameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 40);
            this.RegisteredNameLabeledBindableTextBox.Name = "RegisteredNameLabeledBindableTextBox";
            this.RegisteredNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.RegisteredNameLabeledBindableTextBox.Size = new System.Drawing.Size(296, 30);
            this.RegisteredNameLabeledBindableTextBox.TabIndex = 1;
            this.RegisteredNameLabeledBindableTextBox.Text = "Registered Name";
            // 
            // GenderLabeledBindableComboBox
            // 
            this.GenderLabeledBindableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GenderLabeledBindableComboBox.Location = new System.Drawing.Point(169, 76);
            this.GenderLabeledBindableComboBox.Name = "GenderLabeledBindableComboBox";
            this.GenderLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.GenderLabeledBindableComboBox.Size = new System.Drawing.Size(163, 31);
            this.GenderLabeledBindableComboBox.TabIndex = 3;
            this.GenderLabeledBindableComboBox.Text = "Gender";
            // 
            // DateOfBirthAfterLabeledBindableDatePicker
            // 
            this.DateOfBirthAfterLabeledBindableDatePicker.Location = new System.Drawing.Point(3, 113);
            this.DateOfBirthAfterLabeledBindableDatePicker.Name = "DateOfBirthAfterLabeledBindableDatePicker";
            this.DateOfBirthAfterLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateOfBirthAfterLabeledBindableDatePicker.Size = new System.Drawing.Size(248, 33);
            this.DateOfBirthAfterLabeledBindableDatePicker.TabIndex = 4;
            this.DateOfBirthAfterLabeledBindableDatePicker.Text = "Date of Birth After";
            // 
            // DateOfBirthBeforeLabeledBindableDatePicker
            // 
            this.DateOfBirthBeforeLabeledBindableDatePicker.Location = new System.Drawing.Point(3, 152);
            this.DateOfBirthBeforeLabeledBindableDatePicker.Name = "DateOfBirthBeforeLabeledBindableDatePicker";
            this.DateOfBirthBeforeLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateOfBirthBeforeLabeledBindableDatePicker.Size = new System.Drawing.Size(248, 33);
            this.DateOfBirthBeforeLabeledBindableDatePicker.TabIndex = 5;
            this.DateOfBirthBeforeLabeledBindableDatePicker.Text = "Date of Birth Before";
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
            // SuffixLabeledBindableComboBox
            // 
            this.SuffixLabeledBindableComboBox.Location = new System.Drawing.Point(3, 76);
            this.SuffixLabeledBindableComboBox.Name = "SuffixLabeledBindableComboBox";
            this.SuffixLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.SuffixLabeledBindableComboBox.Size = new System.Drawing.Size(160, 31);
            this.SuffixLabeledBindableComboBox.TabIndex = 2;
            this.SuffixLabeledBindableComboBox.Text = "Suffix";
            // 
            // DogListFilterBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DogListFilterBody";
            this.Size = new System.Drawing.Size(423, 215);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox RegisteredNameLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox GenderLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateOfBirthBeforeLabeledBindableDatePicker;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateOfBirthAfterLabeledBindableDatePicker;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox PrefixLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox SuffixLabeledBindableComboBox;
    }
}
