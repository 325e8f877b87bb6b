using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class CategoryListFilterBody
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal LabeledBindableTextBox DescriptionLabeledBindableTextBox;
        internal LabeledBindableTextBox NameLabeledBindableTextBox;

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
			this.DescriptionLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
			this.NameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DescriptionLabeledBindableTextBox
			// 
			this.DescriptionLabeledBindableTextBox.Location = new System.Drawing.Point(3, 39);
			this.DescriptionLabeledBindableTextBox.Name = "DescriptionLabeledBindableTextBox";
			this.DescriptionLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
			this.DescriptionLabeledBindableTextBox.Size = new System.Drawing.Size(296, 30);
			this.DescriptionLabeledBindableTextBox.TabIndex = 3;
			this.DescriptionLabeledBindableTextBox.Text = "Description";
			// 
			// NameLabeledBindableTextBox
			// 
			this.NameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
			this.NameLabeledBindableTextBox.Name = "NameLabeledBindableTextBox";
			this.NameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
			this.NameLabeledBindableTextBox.Size = new System.Drawing.Size(205, 30);
			this.NameLabeledBindableTextBox.TabIndex = 2;
			this.NameLabeledBindableTextBox.Text = "Name";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.NameLabeledBindableTextBox);
			this.flowLayoutPanel1.Controls.Add(this.DescriptionLabeledBindableTextBox);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(150, 150);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// CategoryListFilterBody
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "CategoryListFilterBody";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

		private FlowLayoutPanel flowLayoutPanel1;
	}

	public partial class CategoryListFilterBody : ListFilterBody
	{
		public CategoryListFilterBody()
		{
			InitializeComponent();
		}

		public override System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel
		{
			get { return this.flowLayoutPanel1; }
		}
	}
}
