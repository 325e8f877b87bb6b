using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;
namespace DalmeTia.KennelKeeper
{
	using System.Resources;
}

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public partial class AdjustPictureDimensionsWizardBody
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
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.MaintainAspectRatioBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
			this.HeightLabeledBindableIntegerPicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableIntegerPicker();
			this.WidthLabeledBindableIntegerPicker = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableIntegerPicker();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.MaintainAspectRatioBindableCheckBox);
			this.flowLayoutPanel1.Controls.Add(this.HeightLabeledBindableIntegerPicker);
			this.flowLayoutPanel1.Controls.Add(this.WidthLabeledBindableIntegerPicker);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(1284, 742);
			this.flowLayoutPanel1.TabIndex = 5;
			// 
			// MaintainAspectRatioBindableCheckBox
			// 
			this.MaintainAspectRatioBindableCheckBox.AutoSize = true;
			this.MaintainAspectRatioBindableCheckBox.Location = new System.Drawing.Point(3, 3);
			this.MaintainAspectRatioBindableCheckBox.Name = "MaintainAspectRatioBindableCheckBox";
			this.MaintainAspectRatioBindableCheckBox.Size = new System.Drawing.Size(130, 17);
			this.MaintainAspectRatioBindableCheckBox.TabIndex = 3;
			this.MaintainAspectRatioBindableCheckBox.Text = "Maintain Aspect Ratio";
			this.MaintainAspectRatioBindableCheckBox.UseVisualStyleBackColor = true;
			// 
			// HeightLabeledBindableIntegerPicker
			// 
			this.HeightLabeledBindableIntegerPicker.Location = new System.Drawing.Point(139, 3);
			this.HeightLabeledBindableIntegerPicker.Name = "HeightLabeledBindableIntegerPicker";
			this.HeightLabeledBindableIntegerPicker.Padding = new System.Windows.Forms.Padding(5);
			this.HeightLabeledBindableIntegerPicker.Size = new System.Drawing.Size(130, 30);
			this.HeightLabeledBindableIntegerPicker.TabIndex = 0;
			this.HeightLabeledBindableIntegerPicker.Text = "Height";
			// 
			// WidthLabeledBindableIntegerPicker
			// 
			this.WidthLabeledBindableIntegerPicker.Location = new System.Drawing.Point(275, 3);
			this.WidthLabeledBindableIntegerPicker.Name = "WidthLabeledBindableIntegerPicker";
			this.WidthLabeledBindableIntegerPicker.Padding = new System.Windows.Forms.Padding(5);
			this.WidthLabeledBindableIntegerPicker.Size = new System.Drawing.Size(130, 30);
			this.WidthLabeledBindableIntegerPicker.TabIndex = 1;
			this.WidthLabeledBindableIntegerPicker.Text = "Width";
			// 
			// AdjustPictureDimensionsWizardBody
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "AdjustPictureDimensionsWizardBody";
			this.Size = new System.Drawing.Size(1284, 742);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
		private FlowLayoutPanel flowLayoutPanel1;
		internal BindableCheckBox MaintainAspectRatioBindableCheckBox;
		internal LabeledBindableIntegerPicker HeightLabeledBindableIntegerPicker;
		internal LabeledBindableIntegerPicker WidthLabeledBindableIntegerPicker;
	}
}
