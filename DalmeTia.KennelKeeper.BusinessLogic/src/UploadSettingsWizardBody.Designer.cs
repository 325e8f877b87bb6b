namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class UploadSettingsWizardBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox FtpServerLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox FtpUserNameLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox FtpPasswordLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox FtpUsePassiveBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox FtpEnableSslBindableCheckBox;
        private System.Windows.Forms.Panel panel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableGroupBox SettingsBindableGroupBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox HostTypeLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox FtpRootDirectoryLabeledBindableTextBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SettingsBindableGroupBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableGroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.FtpServerLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.FtpUserNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.FtpPasswordLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.FtpUsePassiveBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.FtpEnableSslBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HostTypeLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.FtpRootDirectoryLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.SettingsBindableGroupBox.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsBindableGroupBox
            // 
            this.SettingsBindableGroupBox.Controls.Add(this.flowLayoutPanel2);
            this.SettingsBindableGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingsBindableGroupBox.Location = new System.Drawing.Point(0, 38);
            this.SettingsBindableGroupBox.Name = "SettingsBindableGroupBox";
            this.SettingsBindableGroupBox.Size = new System.Drawing.Size(960, 106);
            this.SettingsBindableGroupBox.TabIndex = 16;
            this.SettingsBindableGroupBox.TabStop = false;
            this.SettingsBindableGroupBox.Text = "Settings";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.FtpServerLabeledBindableTextBox);
            this.flowLayoutPanel2.Controls.Add(this.FtpUserNameLabeledBindableTextBox);
            this.flowLayoutPanel2.Controls.Add(this.FtpPasswordLabeledBindableTextBox);
            this.flowLayoutPanel2.Controls.Add(this.FtpRootDirectoryLabeledBindableTextBox);
            this.flowLayoutPanel2.Controls.Add(this.FtpUsePassiveBindableCheckBox);
            this.flowLayoutPanel2.Controls.Add(this.FtpEnableSslBindableCheckBox);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(954, 78);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.Resize += new System.EventHandler(this.flowLayoutPanel2_Resize);
            // 
            // FtpServerLabeledBindableTextBox
            // 
            this.FtpServerLabeledBindableTextBox.Location = new System.Drawing.Point(6, 6);
            this.FtpServerLabeledBindableTextBox.Name = "FtpServerLabeledBindableTextBox";
            this.FtpServerLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FtpServerLabeledBindableTextBox.Size = new System.Drawing.Size(395, 30);
            this.FtpServerLabeledBindableTextBox.TabIndex = 0;
            this.FtpServerLabeledBindableTextBox.Text = "FTP Server";
            // 
            // FtpUserNameLabeledBindableTextBox
            // 
            this.FtpUserNameLabeledBindableTextBox.Location = new System.Drawing.Point(407, 6);
            this.FtpUserNameLabeledBindableTextBox.Name = "FtpUserNameLabeledBindableTextBox";
            this.FtpUserNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FtpUserNameLabeledBindableTextBox.Size = new System.Drawing.Size(269, 30);
            this.FtpUserNameLabeledBindableTextBox.TabIndex = 1;
            this.FtpUserNameLabeledBindableTextBox.Text = "FTP User Name";
            // 
            // FtpPasswordLabeledBindableTextBox
            // 
            this.FtpPasswordLabeledBindableTextBox.Location = new System.Drawing.Point(6, 42);
            this.FtpPasswordLabeledBindableTextBox.Name = "FtpPasswordLabeledBindableTextBox";
            this.FtpPasswordLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FtpPasswordLabeledBindableTextBox.PasswordChar = '*';
            this.FtpPasswordLabeledBindableTextBox.Size = new System.Drawing.Size(269, 30);
            this.FtpPasswordLabeledBindableTextBox.TabIndex = 2;
            this.FtpPasswordLabeledBindableTextBox.Text = "FTP Password";
            // 
            // FtpUsePassiveBindableCheckBox
            // 
            this.FtpUsePassiveBindableCheckBox.AutoSize = true;
            this.FtpUsePassiveBindableCheckBox.Location = new System.Drawing.Point(556, 42);
            this.FtpUsePassiveBindableCheckBox.Name = "FtpUsePassiveBindableCheckBox";
            this.FtpUsePassiveBindableCheckBox.Size = new System.Drawing.Size(138, 30);
            this.FtpUsePassiveBindableCheckBox.TabIndex = 4;
            this.FtpUsePassiveBindableCheckBox.Text = "Use Passive FTP Mode";
            this.FtpUsePassiveBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // FtpEnableSslBindableCheckBox
            // 
            this.FtpEnableSslBindableCheckBox.AutoSize = true;
            this.FtpEnableSslBindableCheckBox.Location = new System.Drawing.Point(700, 42);
            this.FtpEnableSslBindableCheckBox.Name = "FtpEnableSslBindableCheckBox";
            this.FtpEnableSslBindableCheckBox.Size = new System.Drawing.Size(123, 30);
            this.FtpEnableSslBindableCheckBox.TabIndex = 5;
            this.FtpEnableSslBindableCheckBox.Text = "Enable SSL For FTP";
            this.FtpEnableSslBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.HostTypeLabeledBindableComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(960, 38);
            this.panel1.TabIndex = 15;
            // 
            // HostTypeLabeledBindableComboBox
            // 
            this.HostTypeLabeledBindableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HostTypeLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.HostTypeLabeledBindableComboBox.Name = "HostTypeLabeledBindableComboBox";
            this.HostTypeLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.HostTypeLabeledBindableComboBox.Size = new System.Drawing.Size(300, 31);
            this.HostTypeLabeledBindableComboBox.TabIndex = 6;
            this.HostTypeLabeledBindableComboBox.Text = "Host Type";
            // 
            // FtpRootDirectoryLabeledBindableTextBox
            // 
            this.FtpRootDirectoryLabeledBindableTextBox.Location = new System.Drawing.Point(281, 42);
            this.FtpRootDirectoryLabeledBindableTextBox.Name = "FtpRootDirectoryLabeledBindableTextBox";
            this.FtpRootDirectoryLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FtpRootDirectoryLabeledBindableTextBox.Size = new System.Drawing.Size(269, 30);
            this.FtpRootDirectoryLabeledBindableTextBox.TabIndex = 3;
            this.FtpRootDirectoryLabeledBindableTextBox.Text = "FTP Root Directory";
            // 
            // UploadSettingsWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.SettingsBindableGroupBox);
            this.Controls.Add(this.panel1);
            this.Name = "UploadSettingsWizardBody";
            this.Size = new System.Drawing.Size(960, 321);
            this.SettingsBindableGroupBox.ResumeLayout(false);
            this.SettingsBindableGroupBox.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
