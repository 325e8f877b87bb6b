namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class ConfirmDeletionWizardBody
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

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageBindableLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLabel();
            this.EntityBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableTextBox();
            this.SuspendLayout();
            // 
            // MessageBindableLabel
            // 
            this.MessageBindableLabel.AutoSize = true;
            this.MessageBindableLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessageBindableLabel.Location = new System.Drawing.Point(0, 0);
            this.MessageBindableLabel.Name = "MessageBindableLabel";
            this.MessageBindableLabel.Size = new System.Drawing.Size(79, 13);
            this.MessageBindableLabel.TabIndex = 0;
            this.MessageBindableLabel.Text = "bindableLabel1";
            // 
            // EntityBindableTextBox
            // 
            this.EntityBindableTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.EntityBindableTextBox.Location = new System.Drawing.Point(0, 13);
            this.EntityBindableTextBox.Name = "EntityBindableTextBox";
            this.EntityBindableTextBox.ReadOnly = true;
            this.EntityBindableTextBox.ShowEllipsis = false;
            this.EntityBindableTextBox.Size = new System.Drawing.Size(1296, 20);
            this.EntityBindableTextBox.TabIndex = 1;
            // 
            // ConfirmDeletionWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EntityBindableTextBox);
            this.Controls.Add(this.MessageBindableLabel);
            this.Name = "ConfirmDeletionWizardBody";
            this.Size = new System.Drawing.Size(1296, 733);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.BindableTextBox EntityBindableTextBox;
        public DalmeTia.KennelKeeper.Binding.Controls.BindableLabel MessageBindableLabel;

    }
}
