namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class LabeledBindableTextBox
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._bindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableTextBox();
            this.SuspendLayout();
            // 
            // _bindableTextBox
            // 
            this._bindableTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bindableTextBox.Location = new System.Drawing.Point(58, 5);
            this._bindableTextBox.Name = "_bindableTextBox";
            this._bindableTextBox.Size = new System.Drawing.Size(87, 20);
            this._bindableTextBox.TabIndex = 3;
            // 
            // LabeledBindableTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bindableTextBox);
            this.Name = "LabeledBindableTextBox";
            this.Controls.SetChildIndex(this._bindableTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BindableTextBox _bindableTextBox;

    }
}
