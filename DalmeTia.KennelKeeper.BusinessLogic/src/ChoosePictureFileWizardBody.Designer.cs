using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class ChoosePictureFileWizardBody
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
        {this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
this._chooseFileButton = new System.Windows.Forms.Button();
this.PictureBindablePictureBox = new DalmeTia.KennelKeeper.Binding.Controls.BindablePictureBox();
((System.ComponentModel.ISupportInitialize)(this.PictureBindablePictureBox)).BeginInit();
this.SuspendLayout();
// 
// _openFileDialog
// 
this._openFileDialog.DefaultExt = "*.jpg";
this._openFileDialog.Filter = "JPEG (*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF";
// 
// _chooseFileButton
// 
this._chooseFileButton.Location = new System.Drawing.Point(15, 3);
this._chooseFileButton.Name = "_chooseFileButton";
this._chooseFileButton.Size = new System.Drawing.Size(166, 26);
this._chooseFileButton.TabIndex = 2;
this._chooseFileButton.Text = "Choose File...";
this._chooseFileButton.UseVisualStyleBackColor = true;
this._chooseFileButton.Click += new System.EventHandler(this._chooseFileButton_Click);
// 
// PictureBindablePictureBox
// 
this.PictureBindablePictureBox.Location = new System.Drawing.Point(15, 35);
this.PictureBindablePictureBox.Name = "PictureBindablePictureBox";
this.PictureBindablePictureBox.Size = new System.Drawing.Size(284, 202);
this.PictureBindablePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.PictureBindablePictureBox.TabIndex = 3;
this.PictureBindablePictureBox.TabStop = false;
// 
// ChoosePictureFileWizardBody
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.PictureBindablePictureBox);
this.Controls.Add(this._chooseFileButton);
this.Name = "ChoosePictureFileWizardBody";
this.Size = new System.Drawing.Size(1284, 742);
((System.ComponentModel.ISupportInitialize)(this.PictureBindablePictureBox)).EndInit();
this.ResumeLayout(false);

        }

        #endregion
    }

    public partial class ChoosePictureFileWizardBody : WizardBody
    {
        internal BindablePictureBox PictureBindablePictureBox;
        private OpenFileDialog _openFileDialog;
        private Button _chooseFileButton;

        private ChoosePictureFileWizardStep _step;
        
        public ChoosePictureFileWizardBody()
        {
            InitializeComponent();
        }

        public ChoosePictureFileWizardBody(ChoosePictureFileWizardStep step)
        {
            InitializeComponent();
            this._step = step;
        }

        private void _chooseFileButton_Click(object sender, EventArgs e)
        {
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _step.FileSelected(_openFileDialog.FileName);
            }
        }
    }
}
