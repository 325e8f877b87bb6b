namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class JournalListFilterBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.JournalSubjectLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.JournalEntryLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.DateTimeLabeledBindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.DateTimeLabeledBindableDatePicker);
            this.flowLayoutPanel1.Controls.Add(this.JournalSubjectLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.JournalEntryLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(510, 150);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // JournalSubjectLabeledBindableTextBox
            // 
            this.JournalSubjectLabeledBindableTextBox.Location = new System.Drawing.Point(256, 3);
            this.JournalSubjectLabeledBindableTextBox.Name = "JournalSubjectLabeledBindableTextBox";
            this.JournalSubjectLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.JournalSubjectLabeledBindableTextBox.Size = new System.Drawing.Size(247, 30);
            this.JournalSubjectLabeledBindableTextBox.TabIndex = 2;
            this.JournalSubjectLabeledBindableTextBox.Text = "Title";
            // 
            // JournalEntryLabeledBindableTextBox
            // 
            this.JournalEntryLabeledBindableTextBox.Location = new System.Drawing.Point(3, 39);
            this.JournalEntryLabeledBindableTextBox.Name = "JournalEntryLabeledBindableTextBox";
            this.JournalEntryLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.JournalEntryLabeledBindableTextBox.Size = new System.Drawing.Size(247, 30);
            this.JournalEntryLabeledBindableTextBox.TabIndex = 3;
            this.JournalEntryLabeledBindableTextBox.Text = "Text";
            // 
            // DateTimeLabeledBindableDatePicker
            // 
            this.DateTimeLabeledBindableDatePicker.Location = new System.Drawing.Point(3, 3);
            this.DateTimeLabeledBindableDatePicker.Name = "DateTimeLabeledBindableDatePicker";
            this.DateTimeLabeledBindableDatePicker.Padding = new System.Windows.Forms.Padding(5);
            this.DateTimeLabeledBindableDatePicker.Size = new System.Drawing.Size(247, 30);
            this.DateTimeLabeledBindableDatePicker.TabIndex = 4;
            this.DateTimeLabeledBindableDatePicker.Text = "All Entries Before";
            // 
            // JournalListFilterBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "JournalListFilterBody";
            this.Size = new System.Drawing.Size(510, 150);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox JournalSubjectLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox JournalEntryLabeledBindableTextBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableDatePicker DateTimeLabeledBindableDatePicker;
    }
}
