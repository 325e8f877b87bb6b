namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class RelatedPersonNameWizardBody {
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
            this.TitleLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.FirstNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.LastNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.DisplayNameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.AddEntityToDoList = new DalmeTia.KennelKeeper.BusinessLogic.AddEntityToDoList();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.TitleLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.FirstNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.LastNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.DisplayNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.AddEntityToDoList);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1284, 742);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // TitleLabeledBindableComboBox
            // 
            this.TitleLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.TitleLabeledBindableComboBox.Name = "TitleLabeledBindableComboBox";
            this.TitleLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.TitleLabeledBindableComboBox.Size = new System.Drawing.Size(119, 31);
            this.TitleLabeledBindableComboBox.TabIndex = 5;
            this.TitleLabeledBindableComboBox.Text = "Title";
            // 
            // FirstNameLabeledBindableTextBox
            // 
            this.FirstNameLabeledBindableTextBox.Location = new System.Drawing.Point(128, 3);
            this.FirstNameLabeledBindableTextBox.Name = "FirstNameLabeledBindableTextBox";
            this.FirstNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FirstNameLabeledBindableTextBox.Size = new System.Drawing.Size(224, 30);
            this.FirstNameLabeledBindableTextBox.TabIndex = 3;
            this.FirstNameLabeledBindableTextBox.Text = "First Name";
            // 
            // LastNameLabeledBindableTextBox
            // 
            this.LastNameLabeledBindableTextBox.Location = new System.Drawing.Point(358, 3);
            this.LastNameLabeledBindableTextBox.Name = "LastNameLabeledBindableTextBox";
            this.LastNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.LastNameLabeledBindableTextBox.Size = new System.Drawing.Size(222, 30);
            this.LastNameLabeledBindableTextBox.TabIndex = 4;
            this.LastNameLabeledBindableTextBox.Text = "Last Name";
            // 
            // DisplayNameLabeledBindableTextBox
            // 
            this.DisplayNameLabeledBindableTextBox.Location = new System.Drawing.Point(586, 3);
            this.DisplayNameLabeledBindableTextBox.Name = "DisplayNameLabeledBindableTextBox";
            this.DisplayNameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.DisplayNameLabeledBindableTextBox.Size = new System.Drawing.Size(305, 30);
            this.DisplayNameLabeledBindableTextBox.TabIndex = 0;
            this.DisplayNameLabeledBindableTextBox.Text = "Display Name";
            // 
            // AddEntityToDoList
            // 
            this.AddEntityToDoList.EntityType = "person";
            this.AddEntityToDoList.Location = new System.Drawing.Point(3, 40);
            this.AddEntityToDoList.Name = "AddEntityToDoList";
            this.AddEntityToDoList.Size = new System.Drawing.Size(427, 132);
            this.AddEntityToDoList.TabIndex = 7;
            // 
            // RelatedPersonNameWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "RelatedPersonNameWizardBody";
            this.Size = new System.Drawing.Size(1284, 742);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Binding.Controls.LabeledBindableTextBox DisplayNameLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox FirstNameLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableTextBox LastNameLabeledBindableTextBox;
        internal Binding.Controls.LabeledBindableComboBox TitleLabeledBindableComboBox;
        internal AddEntityToDoList AddEntityToDoList;
    }
}
