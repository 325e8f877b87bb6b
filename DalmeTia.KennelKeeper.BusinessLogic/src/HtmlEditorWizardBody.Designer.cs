namespace DalmeTia.KennelKeeper.BusinessLogic {
    partial class HtmlEditorWizardBody {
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
            this.BindableHtmlEditor = new DalmeTia.KennelKeeper.BusinessLogic.EnhancedBindableHtmlEditor();
            this.topPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // BindableHtmlEditor
            // 
            this.BindableHtmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BindableHtmlEditor.Location = new System.Drawing.Point(0, 0);
            this.BindableHtmlEditor.Name = "BindableHtmlEditor";
            this.BindableHtmlEditor.Size = new System.Drawing.Size(1287, 733);
            this.BindableHtmlEditor.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1287, 0);
            this.topPanel.TabIndex = 1;
            // 
            // HtmlEditorWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BindableHtmlEditor);
            this.Controls.Add(this.topPanel);
            this.Name = "HtmlEditorWizardBody";
            this.Size = new System.Drawing.Size(1287, 733);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal EnhancedBindableHtmlEditor BindableHtmlEditor;
        protected System.Windows.Forms.Panel topPanel;
    }
}
