namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class ConfirmPictureDeletionWizardBody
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
            this.PictureBindablePictureBox = new DalmeTia.KennelKeeper.Binding.Controls.BindablePictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBindablePictureBox)).BeginInit();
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
            // PictureBindablePictureBox
            // 
            this.PictureBindablePictureBox.Location = new System.Drawing.Point(15, 25);
            this.PictureBindablePictureBox.Name = "PictureBindablePictureBox";
            this.PictureBindablePictureBox.Size = new System.Drawing.Size(284, 202);
            this.PictureBindablePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBindablePictureBox.TabIndex = 1;
            this.PictureBindablePictureBox.TabStop = false;
            // 
            // ConfirmPictureDeletionWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PictureBindablePictureBox);
            this.Controls.Add(this.MessageBindableLabel);
            this.Name = "ConfirmPictureDeletionWizardBody";
            this.Size = new System.Drawing.Size(1296, 733);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBindablePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLabel MessageBindableLabel;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindablePictureBox PictureBindablePictureBox;
    }
}
