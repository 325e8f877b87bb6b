namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class LabeledControl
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
            if (disposing)
            {
                this.Unsubscribe();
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
            this.components = new System.ComponentModel.Container();
            this._label = new System.Windows.Forms.Label();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._spacerPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Dock = System.Windows.Forms.DockStyle.Left;
            this._label.Location = new System.Drawing.Point(5, 5);
            this._label.Name = "_label";
            this._label.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._label.Size = new System.Drawing.Size(35, 17);
            this._label.TabIndex = 2;
            this._label.Text = "label1";
            // 
            // _errorProvider
            // 
            this._errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this._errorProvider.ContainerControl = this;
            // 
            // _spacerPanel
            // 
            this._spacerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._spacerPanel.Location = new System.Drawing.Point(40, 5);
            this._spacerPanel.Margin = new System.Windows.Forms.Padding(0);
            this._spacerPanel.Name = "_spacerPanel";
            this._spacerPanel.Size = new System.Drawing.Size(18, 23);
            this._spacerPanel.TabIndex = 3;
            // 
            // LabeledControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._spacerPanel);
            this.Controls.Add(this._label);
            this.Name = "LabeledControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(150, 33);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _label;
        private System.Windows.Forms.ErrorProvider _errorProvider;
        private System.Windows.Forms.Panel _spacerPanel;

    }
}
