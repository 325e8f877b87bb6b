namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class LabeledBindableIntegerPicker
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
            this._bindableIntegerPicker = new DalmeTia.KennelKeeper.Binding.Controls.BindableIntegerPicker();
            this.SuspendLayout();
            // 
            // _bindableIntegerPicker
            // 
            this._bindableIntegerPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bindableIntegerPicker.Location = new System.Drawing.Point(58, 5);
            this._bindableIntegerPicker.Name = "_bindableIntegerPicker";
            this._bindableIntegerPicker.Size = new System.Drawing.Size(87, 20);
            this._bindableIntegerPicker.TabIndex = 3;
            // 
            // LabeledBindableIntegerPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bindableIntegerPicker);
            this.Name = "LabeledBindableIntegerPicker";
            this.Controls.SetChildIndex(this._bindableIntegerPicker, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BindableIntegerPicker _bindableIntegerPicker;
    }
}
