namespace DalmeTia.KennelKeeper.BusinessLogic
{
    partial class UpdateWebsiteProgressWizardBody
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
            this.BindableProgressTaskList = new DalmeTia.KennelKeeper.Binding.Controls.BindableProgressTaskList();
            this.SuspendLayout();
            // 
            // BindableProgressTaskList
            // 
            this.BindableProgressTaskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BindableProgressTaskList.Location = new System.Drawing.Point(0, 0);
            this.BindableProgressTaskList.Name = "BindableProgressTaskList";
            this.BindableProgressTaskList.Size = new System.Drawing.Size(770, 424);
            this.BindableProgressTaskList.TabIndex = 0;
            // 
            // UpdateWebsiteProgressWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BindableProgressTaskList);
            this.Name = "UpdateWebsiteProgressWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.ResumeLayout(false);

        }

        #endregion

        internal DalmeTia.KennelKeeper.Binding.Controls.BindableProgressTaskList BindableProgressTaskList;
    }
}
