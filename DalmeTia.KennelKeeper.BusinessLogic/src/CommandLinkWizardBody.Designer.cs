#pragma warning disable 1591

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class CommandLinkWizardBody
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel _commandLinkFlowLayoutPanel;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._commandLinkFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // _commandLinkFlowLayoutPanel
            // 
            this._commandLinkFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commandLinkFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._commandLinkFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._commandLinkFlowLayoutPanel.Name = "_commandLinkFlowLayoutPanel";
            this._commandLinkFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(10);
            this._commandLinkFlowLayoutPanel.Size = new System.Drawing.Size(600, 400);
            this._commandLinkFlowLayoutPanel.TabIndex = 0;
            this._commandLinkFlowLayoutPanel.WrapContents = false;
            // 
            // CommandLinkWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._commandLinkFlowLayoutPanel);
            this.Name = "CommandLinkWizardBody";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);

        }
    }
}

#pragma warning restore 1591
