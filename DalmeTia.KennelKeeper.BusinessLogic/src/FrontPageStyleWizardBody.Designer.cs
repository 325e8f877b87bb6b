namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class FrontPageStyleWizardBody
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
            this.FrontPageStyleLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.SuspendLayout();
            // 
            // FrontPageStyleLabeledBindableComboBox
            // 
            this.FrontPageStyleLabeledBindableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FrontPageStyleLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.FrontPageStyleLabeledBindableComboBox.Name = "FrontPageStyleLabeledBindableComboBox";
            this.FrontPageStyleLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.FrontPageStyleLabeledBindableComboBox.Size = new System.Drawing.Size(379, 31);
            this.FrontPageStyleLabeledBindableComboBox.TabIndex = 0;
            this.FrontPageStyleLabeledBindableComboBox.Text = "Front Page Style";
            // 
            // FrontPageStyleWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FrontPageStyleLabeledBindableComboBox);
            this.Name = "FrontPageStyleWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.ResumeLayout(false);

        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox FrontPageStyleLabeledBindableComboBox;
    }
}
