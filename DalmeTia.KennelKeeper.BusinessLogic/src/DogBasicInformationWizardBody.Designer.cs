namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class DogBasicInformationWizardBody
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
            this.PrefixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.RegisteredNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.SuffixLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.GenderLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.DateOfBirthLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.DateOfDeathLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.ShowDogOnWebsiteBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.DescriptionLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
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
            this.flowLayoutPanel1.Controls.Add(this.DateOfBirthLabeledBindableDatePicker);
            this.flowLayoutPanel1.Controls.Add(this.DateOfDeathLabeledBindableDatePicker);
            this.flowLayoutPanel1.Controls.Add(this.ShowDogOnWebsiteBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.DescriptionLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1245, 686);
            this.flowLayoutPanel1.TabIndex = 0;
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
            // DateOfBirthLabeledBindableDatePicker
            // 
            this.DateOfBirthLabeledBindableDatePicker.Location = new System.Drawing.Point(782, 3);
            this.DateOfBirthLabeledBindableDatePicker.Name = "DateOfBirthLabeledBindableDatePicker";
            this.DateOfBirthLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateOfBirthLabeledBindableDatePicker.Size = new System.Drawing.Size(248, 33);
            this.DateOfBirthLabeledBindableDatePicker.TabIndex = 4;
            this.DateOfBirthLabeledBindableDatePicker.Text = "Date of Birth";
            // 
            // DateOfDeathLabeledBindableDatePicker
            // 
            this.DateOfDeathLabeledBindableDatePicker.Location = new System.Drawing.Point(3, 40);
            this.DateOfDeathLabeledBindableDatePicker.Name = "DateOfDeathLabeledBindableDatePicker";
            this.DateOfDeathLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateOfDeathLabeledBindableDatePicker.Size = new System.Drawing.Size(248, 33);
            this.DateOfDeathLabeledBindableDatePicker.TabIndex = 5;
            this.DateOfDeathLabeledBindableDatePicker.Text = "Date of Death";
            // 
            // ShowDogOnWebsiteBindableCheckBox
            // 
            this.ShowDogOnWebsiteBindableCheckBox.AutoSize = true;
            this.ShowDogOnWebsiteBindableCheckBox.Location = new System.Drawing.Point(3, 40);
            this.ShowDogOnWebsiteBindableCheckBox.Name = "ShowDogOnWebsiteBindableCheckBox";
            this.ShowDogOnWebsiteBindableCheckBox.Size = new System.Drawing.Size(135, 30);
            this.ShowDogOnWebsiteBindableCheckBox.TabIndex = 6;
            this.ShowDogOnWebsiteBindableCheckBox.Text = "Show Dog On Website";
            this.ShowDogOnWebsiteBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // DescriptionLabeledBindableTextBox
            // 
            this.DescriptionLabeledBindableTextBox.Location = new System.Drawing.Point(144, 40);
            this.DescriptionLabeledBindableTextBox.Multiline = true;
            this.DescriptionLabeledBindableTextBox.Name = "DescriptionLabeledBindableTextBox";
            this.DescriptionLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.DescriptionLabeledBindableTextBox.Size = new System.Drawing.Size(485, 144);
            this.DescriptionLabeledBindableTextBox.TabIndex = 7;
            this.DescriptionLabeledBindableTextBox.Text = "Description";
            // 
            // DogBasicInformationWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DogBasicInformationWizardBody";
            this.Size = new System.Drawing.Size(1245, 686);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox PrefixLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox RegisteredNameLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox SuffixLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox GenderLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateOfBirthLabeledBindableDatePicker;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateOfDeathLabeledBindableDatePicker;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowDogOnWebsiteBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox DescriptionLabeledBindableTextBox;
    }
}
