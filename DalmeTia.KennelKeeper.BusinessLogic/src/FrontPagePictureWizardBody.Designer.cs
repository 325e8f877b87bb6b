namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class FrontPagePictureWizardBody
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
            this.PictureBindablePictureBox = new DalmeTia.KennelKeeper.Binding.Controls.BindablePictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RemovePictureBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.ChangePictureBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBindablePictureBox
            // 
            this.PictureBindablePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBindablePictureBox.Location = new System.Drawing.Point(0, 0);
            this.PictureBindablePictureBox.Name = "PictureBindablePictureBox";
            this.PictureBindablePictureBox.Size = new System.Drawing.Size(770, 406);
            this.PictureBindablePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBindablePictureBox.TabIndex = 0;
            this.PictureBindablePictureBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RemovePictureBindableLinkLabel);
            this.panel1.Controls.Add(this.ChangePictureBindableLinkLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 406);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 18);
            this.panel1.TabIndex = 1;
            // 
            // RemovePictureBindableLinkLabel
            // 
            this.RemovePictureBindableLinkLabel.AutoSize = true;
            this.RemovePictureBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.RemovePictureBindableLinkLabel.Location = new System.Drawing.Point(99, 0);
            this.RemovePictureBindableLinkLabel.Name = "RemovePictureBindableLinkLabel";
            this.RemovePictureBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.RemovePictureBindableLinkLabel.TabIndex = 1;
            this.RemovePictureBindableLinkLabel.TabStop = true;
            this.RemovePictureBindableLinkLabel.Text = "bindableLinkLabel2";
            // 
            // ChangePictureBindableLinkLabel
            // 
            this.ChangePictureBindableLinkLabel.AutoSize = true;
            this.ChangePictureBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ChangePictureBindableLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.ChangePictureBindableLinkLabel.Name = "ChangePictureBindableLinkLabel";
            this.ChangePictureBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.ChangePictureBindableLinkLabel.TabIndex = 0;
            this.ChangePictureBindableLinkLabel.TabStop = true;
            this.ChangePictureBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // FrontPagePictureWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PictureBindablePictureBox);
            this.Controls.Add(this.panel1);
            this.Name = "FrontPagePictureWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.BindablePictureBox PictureBindablePictureBox;
        private System.Windows.Forms.Panel panel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel RemovePictureBindableLinkLabel;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel ChangePictureBindableLinkLabel;
    }
}
