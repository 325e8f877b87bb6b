/*
 * Builds a wizard page with fields for a related dog's prefix, registered name, suffix and gender,
 * a website checkbox and a to-do list, all in one auto-scrolling flow panel that fills the page.
 * The fields are internal so other code in the assembly can reach them.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class RelatedDogNameAndGenderWizardBody : WizardBody
    {
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        internal LabeledBindableTextBox RegisteredNameLabeledBindableTextBox;
        internal LabeledBindableComboBox GenderLabeledBindableComboBox;
        internal LabeledBindableComboBox PrefixLabeledBindableComboBox;
        internal LabeledBindableComboBox SuffixLabeledBindableComboBox;
        internal AddEntityToDoList AddEntityToDoList;
        internal BindableCheckBox ShowDogOnWebsiteBindableCheckBox;

        public RelatedDogNameAndGenderWizardBody()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and the check skips
            // disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The flow panel places controls in the order they are added, so the checkbox comes before
        /// the to-do list whatever the Location values say.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.PrefixLabeledBindableComboBox = new LabeledBindableComboBox();
            this.RegisteredNameLabeledBindableTextBox = new LabeledBindableTextBox();
            this.SuffixLabeledBindableComboBox = new LabeledBindableComboBox();
            this.GenderLabeledBindableComboBox = new LabeledBindableComboBox();
            this.AddEntityToDoList = new AddEntityToDoList();
            this.ShowDogOnWebsiteBindableCheckBox = new BindableCheckBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.PrefixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.RegisteredNameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.SuffixLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.GenderLabeledBindableComboBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowDogOnWebsiteBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.AddEntityToDoList);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(1245, 686);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // PrefixLabeledBindableComboBox
            // 
            this.PrefixLabeledBindableComboBox.Location = new Point(3, 3);
            this.PrefixLabeledBindableComboBox.Name = "PrefixLabeledBindableComboBox";
            this.PrefixLabeledBindableComboBox.Padding = new Padding(5);
            this.PrefixLabeledBindableComboBox.Size = new Size(160, 31);
            this.PrefixLabeledBindableComboBox.TabIndex = 0;
            this.PrefixLabeledBindableComboBox.Text = "Prefix";
            // 
            // RegisteredNameLabeledBindableTextBox
            // 
            this.RegisteredNameLabeledBindableTextBox.Location = new Point(169, 3);
            this.RegisteredNameLabeledBindableTextBox.Name = "RegisteredNameLabeledBindableTextBox";
            this.RegisteredNameLabeledBindableTextBox.Padding = new Padding(5);
            this.RegisteredNameLabeledBindableTextBox.Size = new Size(294, 30);
            this.RegisteredNameLabeledBindableTextBox.TabIndex = 1;
            this.RegisteredNameLabeledBindableTextBox.Text = "Registered Name";
            // 
            // SuffixLabeledBindableComboBox
            // 
            this.SuffixLabeledBindableComboBox.Location = new Point(469, 3);
            this.SuffixLabeledBindableComboBox.Name = "SuffixLabeledBindableComboBox";
            this.SuffixLabeledBindableComboBox.Padding = new Padding(5);
            this.SuffixLabeledBindableComboBox.Size = new Size(160, 31);
            this.SuffixLabeledBindableComboBox.TabIndex = 2;
            this.SuffixLabeledBindableComboBox.Text = "Suffix";
            // 
            // GenderLabeledBindableComboBox
            // 
            this.GenderLabeledBindableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.GenderLabeledBindableComboBox.Location = new Point(635, 3);
            this.GenderLabeledBindableComboBox.Name = "GenderLabeledBindableComboBox";
            this.GenderLabeledBindableComboBox.Padding = new Padding(5);
            this.GenderLabeledBindableComboBox.Size = new Size(141, 31);
            this.GenderLabeledBindableComboBox.TabIndex = 3;
            this.GenderLabeledBindableComboBox.Text = "Gender";
            // 
            // AddEntityToDoList
            // 
            this.AddEntityToDoList.EntityType = "dog";
            this.AddEntityToDoList.Location = new Point(3, 40);
            this.AddEntityToDoList.Name = "AddEntityToDoList";
            this.AddEntityToDoList.Size = new Size(427, 132);
            this.AddEntityToDoList.TabIndex = 5;
            // 
            // ShowDogOnWebsiteBindableCheckBox
            // 
            this.ShowDogOnWebsiteBindableCheckBox.AutoSize = true;
            this.ShowDogOnWebsiteBindableCheckBox.Location = new Point(782, 3);
            this.ShowDogOnWebsiteBindableCheckBox.Name = "ShowDogOnWebsiteBindableCheckBox";
            this.ShowDogOnWebsiteBindableCheckBox.Size = new Size(135, 30);
            this.ShowDogOnWebsiteBindableCheckBox.TabIndex = 4;
            this.ShowDogOnWebsiteBindableCheckBox.Text = "Show Dog On Website";
            this.ShowDogOnWebsiteBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // RelatedDogNameAndGenderWizardBody
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "RelatedDogNameAndGenderWizardBody";
            this.Size = new Size(1245, 686);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
