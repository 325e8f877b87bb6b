namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class BindableProgressTask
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
            this._textLabel = new System.Windows.Forms.Label();
            this._stateLabel = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // _textLabel
            // 
            this._textLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textLabel.Location = new System.Drawing.Point(5, 5);
            this._textLabel.Name = "_textLabel";
            this._textLabel.Size = new System.Drawing.Size(240, 20);
            this._textLabel.TabIndex = 0;
            this._textLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _stateLabel
            // 
            this._stateLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this._stateLabel.Location = new System.Drawing.Point(245, 5);
            this._stateLabel.Name = "_stateLabel";
            this._stateLabel.Size = new System.Drawing.Size(150, 20);
            this._stateLabel.TabIndex = 1;
            this._stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _progressBar
            // 
            this._progressBar.Dock = System.Windows.Forms.DockStyle.Right;
            this._progressBar.Location = new System.Drawing.Point(395, 5);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(150, 20);
            this._progressBar.TabIndex = 2;
            // 
            // BindableProgressTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._textLabel);
            this.Controls.Add(this._stateLabel);
            this.Controls.Add(this._progressBar);
            this.Name = "BindableProgressTask";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(550, 30);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _textLabel;
        private System.Windows.Forms.Label _stateLabel;
        private System.Windows.Forms.ProgressBar _progressBar;

    }
}
