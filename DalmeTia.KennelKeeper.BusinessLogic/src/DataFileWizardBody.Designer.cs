namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DataFileWizardBody : DalmeTia.KennelKeeper.BusinessLogic.WizardBody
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FileLabeledBindableTextBox = new Binding.Controls.LabeledBindableTextBox();
            this.BrowseBindableButton = new Binding.Controls.BindableButton();
            this.SuspendLayout();
            // 
            // _openFileDialog
            // 
            this._openFileDialog.Filter = "All Files |*.*";
            // 
            // FileLabeledBindableTextBox
            // 
            this.FileLabeledBindableTextBox.Location = new System.Drawing.Point(14, 3);
            this.FileLabeledBindableTextBox.Name = "FileLabeledBindableTextBox";
            this.FileLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FileLabeledBindableTextBox.Size = new System.Drawing.Size(285, 30);
            this.FileLabeledBindableTextBox.TabIndex = 1;
            this.FileLabeledBindableTextBox.Text = "File";
            // 
            // BrowseBindableButton
            // 
            this.BrowseBindableButton.AutoSize = true;
            this.BrowseBindableButton.Location = new System.Drawing.Point(305, 3);
            this.BrowseBindableButton.Name = "BrowseBindableButton";
            this.BrowseBindableButton.Size = new System.Drawing.Size(104, 28);
            this.BrowseBindableButton.TabIndex = 2;
            this.BrowseBindableButton.Text = "bindableButton1";
            this.BrowseBindableButton.UseVisualStyleBackColor = true;
            // 
            // OpenDataFileWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BrowseBindableButton);
            this.Controls.Add(this.FileLabeledBindableTextBox);
            this.Name = "OpenDataFileWizardBody";
            this.Size = new System.Drawing.Size(868, 721);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox FileLabeledBindableTextBox;
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableButton BrowseBindableButton;

        #endregion
    }
}
