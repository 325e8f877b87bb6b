using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;
namespace DalmeTia.KennelKeeper
{
	using System.Resources;
}

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public partial class DogCurrentParentWizardBody
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this.ParentLabeledBindableTextBox = new LabeledBindableTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DeselectDogBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
			this.ChangeDogBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ParentLabeledBindableTextBox
			// 
			this.ParentLabeledBindableTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ParentLabeledBindableTextBox.Location = new System.Drawing.Point(0, 0);
			this.ParentLabeledBindableTextBox.Name = "ParentLabeledBindableTextBox";
			this.ParentLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
			this.ParentLabeledBindableTextBox.ReadOnly = true;
			this.ParentLabeledBindableTextBox.Size = new System.Drawing.Size(1245, 30);
			this.ParentLabeledBindableTextBox.TabIndex = 0;
			this.ParentLabeledBindableTextBox.Text = "labeledBindableTextBox1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.DeselectDogBindableLinkLabel);
			this.panel1.Controls.Add(this.ChangeDogBindableLinkLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 667);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1245, 18);
			this.panel1.TabIndex = 4;
			// 
			// DeselectDogBindableLinkLabel
			// 
			this.DeselectDogBindableLinkLabel.AutoSize = true;
			this.DeselectDogBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.DeselectDogBindableLinkLabel.Location = new System.Drawing.Point(99, 0);
			this.DeselectDogBindableLinkLabel.Name = "DeselectDogBindableLinkLabel";
			this.DeselectDogBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
			this.DeselectDogBindableLinkLabel.TabIndex = 4;
			this.DeselectDogBindableLinkLabel.TabStop = true;
			this.DeselectDogBindableLinkLabel.Text = "bindableLinkLabel1";
			// 
			// ChangeDogBindableLinkLabel
			// 
			this.ChangeDogBindableLinkLabel.AutoSize = true;
			this.ChangeDogBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ChangeDogBindableLinkLabel.Location = new System.Drawing.Point(0, 0);
			this.ChangeDogBindableLinkLabel.Name = "ChangeDogBindableLinkLabel";
			this.ChangeDogBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
			this.ChangeDogBindableLinkLabel.TabIndex = 3;
			this.ChangeDogBindableLinkLabel.TabStop = true;
			this.ChangeDogBindableLinkLabel.Text = "bindableLinkLabel1";
			// 
			// DogCurrentParentWizardBody
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ParentLabeledBindableTextBox);
			this.Name = "DogCurrentParentWizardBody";
			this.Size = new System.Drawing.Size(1245, 685);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
		internal LabeledBindableTextBox ParentLabeledBindableTextBox;
		private Panel panel1;
		internal BindableLinkLabel DeselectDogBindableLinkLabel;
		internal BindableLinkLabel ChangeDogBindableLinkLabel;
	}
}
