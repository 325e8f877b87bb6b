namespace DalmeTia.KennelKeeper.Binding.Controls
{
    partial class LabeledBindableDatePicker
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
            this._bindableDatePicker = new DalmeTia.KennelKeeper.Binding.Controls.BindableDatePicker();
            this.SuspendLayout();
            // 
            // _bindableDatePicker
            // 
            this._bindableDatePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bindableDatePicker.Location = new System.Drawing.Point(40, 5);
            this._bindableDatePicker.Name = "_bindableDatePicker";
            this._bindableDatePicker.Size = new System.Drawing.Size(105, 20);
            this._bindableDatePicker.TabIndex = 3;
            this._bindableDatePicker.Value = new System.DateTime(2006, 9, 26, 0, 0, 0, 0);
            // 
            // LabeledBindableDatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bindableDatePicker);
            this.Name = "LabeledBindableDatePicker";
            this.Controls.SetChildIndex(this._bindableDatePicker, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BindableDatePicker _bindableDatePicker;

    }
}
