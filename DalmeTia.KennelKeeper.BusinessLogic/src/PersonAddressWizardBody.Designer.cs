namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class PersonAddressWizardBody {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.AddressLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.CityLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.StateProvinceLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.ZipPostalCodeLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.CountryLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.AddressLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.CityLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.StateProvinceLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.ZipPostalCodeLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.CountryLabeledBindableComboBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(706, 596);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // AddressLabeledBindableTextBox
            // 
            this.AddressLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.AddressLabeledBindableTextBox.Multiline = true;
            this.AddressLabeledBindableTextBox.Name = "AddressLabeledBindableTextBox";
            this.AddressLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.AddressLabeledBindableTextBox.Size = new System.Drawing.Size(389, 69);
            this.AddressLabeledBindableTextBox.TabIndex = 0;
            this.AddressLabeledBindableTextBox.Text = "Address";
            // 
            // CityLabeledBindableComboBox
            // 
            this.CityLabeledBindableComboBox.Location = new System.Drawing.Point(398, 3);
            this.CityLabeledBindableComboBox.Name = "CityLabeledBindableComboBox";
            this.CityLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.CityLabeledBindableComboBox.Size = new System.Drawing.Size(174, 31);
            this.CityLabeledBindableComboBox.TabIndex = 1;
            this.CityLabeledBindableComboBox.Text = "City";
            // 
            // StateProvinceLabeledBindableComboBox
            // 
            this.StateProvinceLabeledBindableComboBox.Location = new System.Drawing.Point(3, 78);
            this.StateProvinceLabeledBindableComboBox.Name = "StateProvinceLabeledBindableComboBox";
            this.StateProvinceLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.StateProvinceLabeledBindableComboBox.Size = new System.Drawing.Size(209, 31);
            this.StateProvinceLabeledBindableComboBox.TabIndex = 2;
            this.StateProvinceLabeledBindableComboBox.Text = "State/Province";
            // 
            // ZipPostalCodeLabeledBindableTextBox
            // 
            this.ZipPostalCodeLabeledBindableTextBox.Location = new System.Drawing.Point(218, 78);
            this.ZipPostalCodeLabeledBindableTextBox.Name = "ZipPostalCodeLabeledBindableTextBox";
            this.ZipPostalCodeLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.ZipPostalCodeLabeledBindableTextBox.Size = new System.Drawing.Size(204, 30);
            this.ZipPostalCodeLabeledBindableTextBox.TabIndex = 3;
            this.ZipPostalCodeLabeledBindableTextBox.Text = "ZIP/Postal Code";
            // 
            // CountryLabeledBindableComboBox
            // 
            this.CountryLabeledBindableComboBox.Location = new System.Drawing.Point(428, 78);
            this.CountryLabeledBindableComboBox.Name = "CountryLabeledBindableComboBox";
            this.CountryLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.CountryLabeledBindableComboBox.Size = new System.Drawing.Size(179, 31);
            this.CountryLabeledBindableComboBox.TabIndex = 4;
            this.CountryLabeledBindableComboBox.Text = "Country";
            // 
            // PersonAddressWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "PersonAddressWizardBody";
            this.Size = new System.Drawing.Size(706, 596);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Binding.Controls.LabeledBindableTextBox AddressLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableComboBox CityLabeledBindableComboBox;
        internal Binding.Controls.LabeledBindableComboBox StateProvinceLabeledBindableComboBox;
        internal Binding.Controls.LabeledBindableTextBox ZipPostalCodeLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableComboBox CountryLabeledBindableComboBox;
    }
}
