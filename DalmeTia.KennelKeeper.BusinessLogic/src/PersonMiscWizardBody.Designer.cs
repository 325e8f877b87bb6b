namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class PersonMiscWizardBody {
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
            this.CategoryLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.NotesLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.CategoryLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.NotesLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(706, 596);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // CategoryLabeledBindableComboBox
            // 
            this.CategoryLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.CategoryLabeledBindableComboBox.Name = "CategoryLabeledBindableComboBox";
            this.CategoryLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.CategoryLabeledBindableComboBox.Size = new System.Drawing.Size(209, 31);
            this.CategoryLabeledBindableComboBox.TabIndex = 0;
            this.CategoryLabeledBindableComboBox.Text = "Category";
            // 
            // NotesLabeledBindableTextBox
            // 
            this.NotesLabeledBindableTextBox.Location = new System.Drawing.Point(218, 3);
            this.NotesLabeledBindableTextBox.Multiline = true;
            this.NotesLabeledBindableTextBox.Name = "NotesLabeledBindableTextBox";
            this.NotesLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.NotesLabeledBindableTextBox.Size = new System.Drawing.Size(389, 120);
            this.NotesLabeledBindableTextBox.TabIndex = 1;
            this.NotesLabeledBindableTextBox.Text = "Notes";
            // 
            // PersonMiscWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "PersonMiscWizardBody";
            this.Size = new System.Drawing.Size(706, 596);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Binding.Controls.LabeledBindableComboBox CategoryLabeledBindableComboBox;
        internal Binding.Controls.LabeledBindableTextBox NotesLabeledBindableTextBox;
    }
}
