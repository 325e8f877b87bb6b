namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class LabeledBindableComboBox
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
            this._bindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableComboBox();
            this.SuspendLayout();
            // 
            // _bindableComboBox
            // 
            this._bindableComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bindableComboBox.FormattingEnabled = true;
            this._bindableComboBox.Location = new System.Drawing.Point(58, 5);
            this._bindableComboBox.Name = "_bindableComboBox";
            this._bindableComboBox.Size = new System.Drawing.Size(87, 21);
            this._bindableComboBox.TabIndex = 3;
            // 
            // LabeledBindableComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bindableComboBox);
            this.Name = "LabeledBindableComboBox";
            this.Controls.SetChildIndex(this._bindableComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BindableComboBox _bindableComboBox;
    }
}
