namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class JournalTextWizardBody {
        #region Component Designer generated code

        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.DateTimeLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.JournalSubjectLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.topPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.flowLayoutPanel1);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.DateTimeLabeledBindableDatePicker);
            this.flowLayoutPanel1.Controls.Add(this.JournalSubjectLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1287, 36);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // DateTimeLabeledBindableDatePicker
            // 
            this.DateTimeLabeledBindableDatePicker.Location = new System.Drawing.Point(3, 3);
            this.DateTimeLabeledBindableDatePicker.Name = "DateTimeLabeledBindableDatePicker";
            this.DateTimeLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateTimeLabeledBindableDatePicker.Size = new System.Drawing.Size(247, 30);
            this.DateTimeLabeledBindableDatePicker.TabIndex = 0;
            this.DateTimeLabeledBindableDatePicker.Text = "Date";
            // 
            // JournalSubjectLabeledBindableTextBox
            // 
            this.JournalSubjectLabeledBindableTextBox.Location = new System.Drawing.Point(256, 3);
            this.JournalSubjectLabeledBindableTextBox.Name = "JournalSubjectLabeledBindableTextBox";
            this.JournalSubjectLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.JournalSubjectLabeledBindableTextBox.Size = new System.Drawing.Size(400, 30);
            this.JournalSubjectLabeledBindableTextBox.TabIndex = 1;
            this.JournalSubjectLabeledBindableTextBox.Text = "Title";
            // 
            // JournalTextWizardBody
            // 
            this.Name = "JournalTextWizardBody";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateTimeLabeledBindableDatePicker;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox JournalSubjectLabeledBindableTextBox;
    }
}
