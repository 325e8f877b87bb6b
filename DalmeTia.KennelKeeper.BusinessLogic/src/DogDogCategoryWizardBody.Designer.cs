#pragma warning disable 1591

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DogDogCategoryWizardBody
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox CategoryLabeledBindableComboBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel AddBindableLinkLabel;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CategoryLabeledBindableComboBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableComboBox();
            this.AddBindableLinkLabel = new DalmeTia.KennelKeeper.Binding.Controls.BindableLinkLabel();
            this.SuspendLayout();
            // 
            // CategoryLabeledBindableComboBox
            // 
            this.CategoryLabeledBindableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CategoryLabeledBindableComboBox.Location = new System.Drawing.Point(3, 3);
            this.CategoryLabeledBindableComboBox.Name = "CategoryLabeledBindableComboBox";
            this.CategoryLabeledBindableComboBox.Padding = new System.Windows.Forms.Padding(5);
            this.CategoryLabeledBindableComboBox.Size = new System.Drawing.Size(379, 31);
            this.CategoryLabeledBindableComboBox.TabIndex = 2;
            this.CategoryLabeledBindableComboBox.Text = "Category";
            // 
            // AddBindableLinkLabel
            // 
            this.AddBindableLinkLabel.AutoSize = true;
            this.AddBindableLinkLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.AddBindableLinkLabel.Location = new System.Drawing.Point(0, 729);
            this.AddBindableLinkLabel.Name = "AddBindableLinkLabel";
            this.AddBindableLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.AddBindableLinkLabel.TabIndex = 5;
            this.AddBindableLinkLabel.TabStop = true;
            this.AddBindableLinkLabel.Text = "bindableLinkLabel1";
            // 
            // DogSettingsWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AddBindableLinkLabel);
            this.Controls.Add(this.CategoryLabeledBindableComboBox);
            this.Name = "DogSettingsWizardBody";
            this.Size = new System.Drawing.Size(1293, 742);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

#pragma warning restore 1591
