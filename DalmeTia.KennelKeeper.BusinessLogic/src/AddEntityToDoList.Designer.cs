using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class AddEntityToDoList : UserControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NoteLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.AddBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.NoteLabeledBindableTextBox);
            this.groupBox1.Controls.Add(this.AddBindableCheckBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(429, 150);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "To Do List";
            // 
            // NoteLabeledBindableTextBox
            // 
            this.NoteLabeledBindableTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteLabeledBindableTextBox.Location = new System.Drawing.Point(3, 36);
            this.NoteLabeledBindableTextBox.Multiline = true;
            this.NoteLabeledBindableTextBox.Name = "NoteLabeledBindableTextBox";
            this.NoteLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(10, 10, 5, 5);
            this.NoteLabeledBindableTextBox.Size = new System.Drawing.Size(423, 111);
            this.NoteLabeledBindableTextBox.TabIndex = 8;
            this.NoteLabeledBindableTextBox.Text = "Note";
            // 
            // AddBindableCheckBox
            // 
            this.AddBindableCheckBox.AutoSize = true;
            this.AddBindableCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.AddBindableCheckBox.Location = new System.Drawing.Point(3, 16);
            this.AddBindableCheckBox.Name = "AddBindableCheckBox";
            this.AddBindableCheckBox.Padding = new System.Windows.Forms.Padding(10, 3, 0, 0);
            this.AddBindableCheckBox.Size = new System.Drawing.Size(423, 20);
            this.AddBindableCheckBox.TabIndex = 7;
            this.AddBindableCheckBox.Text = "Add this dog to the To Do list";
            this.AddBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // AddEntityToDoList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "AddEntityToDoList";
            this.Size = new System.Drawing.Size(429, 150);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private Binding.Controls.LabeledBindableTextBox NoteLabeledBindableTextBox;
        private Binding.Controls.BindableCheckBox AddBindableCheckBox;

        private BindableField<bool> _add;
        private IEntity _entity;
        private string _entityType;
    }
}
