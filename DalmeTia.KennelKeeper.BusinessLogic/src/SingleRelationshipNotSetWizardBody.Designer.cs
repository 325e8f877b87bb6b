namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class SingleRelationshipNotSetWizardBody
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
            this.SetRelationshipBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.SuspendLayout();
            // 
            // SetRelationshipBindableLinkLabel
            // 
            this.SetRelationshipBindableLinkLabel.AutoSize = true;
            this.SetRelationshipBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SetRelationshipBindableLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.SetRelationshipBindableLinkLabel.Name = "SetRelationshipBindableLinkLabel";
            this.SetRelationshipBindableLinkLabel.Padding = new System.Windows.Forms.Padding(5);
            this.SetRelationshipBindableLinkLabel.Size = new System.Drawing.Size(109, 23);
            this.SetRelationshipBindableLinkLabel.TabIndex = 0;
            this.SetRelationshipBindableLinkLabel.TabStop = true;
            this.SetRelationshipBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // SingleRelationshipNotSetWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SetRelationshipBindableLinkLabel);
            this.Name = "SingleRelationshipNotSetWizardBody";
            this.Size = new System.Drawing.Size(1245, 685);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel SetRelationshipBindableLinkLabel;
    }
}
