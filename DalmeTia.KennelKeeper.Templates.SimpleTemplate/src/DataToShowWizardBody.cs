/*
 * Builds a wizard page of six bindable check boxes for owners, breeders, birth and death dates,
 * offspring and parents, stacked top to bottom in a scrolling panel that fills the page.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class DataToShowWizardBody: WizardBody
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Internal, so other code in this assembly can reach the boxes.
        /// </summary>
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowOwnersBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowBreedersBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowDobBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowDodBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowOffspringBindableCheckBox;
        internal DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox ShowParentsBindableCheckBox;

        public DataToShowWizardBody()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container stays null because InitializeComponent never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while controls are added, so positions are computed once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ShowOwnersBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.ShowBreedersBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.ShowDobBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.ShowDodBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.ShowOffspringBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.ShowParentsBindableCheckBox = new DalmeTia.KennelKeeper.Binding.Controls.BindableCheckBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.ShowOwnersBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowBreedersBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowDobBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowDodBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowOffspringBindableCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.ShowParentsBindableCheckBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // ShowOwnersBindableCheckBox
            // 
            this.ShowOwnersBindableCheckBox.AutoSize = true;
            this.ShowOwnersBindableCheckBox.Location = new System.Drawing.Point(3, 3);
            this.ShowOwnersBindableCheckBox.Name = "ShowOwnersBindableCheckBox";
            this.ShowOwnersBindableCheckBox.Size = new System.Drawing.Size(62, 17);
            this.ShowOwnersBindableCheckBox.TabIndex = 0;
            this.ShowOwnersBindableCheckBox.Text = "Owners";
            this.ShowOwnersBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowBreedersBindableCheckBox
            // 
            this.ShowBreedersBindableCheckBox.AutoSize = true;
            this.ShowBreedersBindableCheckBox.Location = new System.Drawing.Point(3, 26);
            this.ShowBreedersBindableCheckBox.Name = "ShowBreedersBindableCheckBox";
            this.ShowBreedersBindableCheckBox.Size = new System.Drawing.Size(68, 17);
            this.ShowBreedersBindableCheckBox.TabIndex = 1;
            this.ShowBreedersBindableCheckBox.Text = "Breeders";
            this.ShowBreedersBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowDobBindableCheckBox
            // 
            this.ShowDobBindableCheckBox.AutoSize = true;
            this.ShowDobBindableCheckBox.Location = new System.Drawing.Point(3, 49);
            this.ShowDobBindableCheckBox.Name = "ShowDobBindableCheckBox";
            this.ShowDobBindableCheckBox.Size = new System.Drawing.Size(85, 17);
            this.ShowDobBindableCheckBox.TabIndex = 2;
            this.ShowDobBindableCheckBox.Text = "Date of Birth";
            this.ShowDobBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowDodBindableCheckBox
            // 
            this.ShowDodBindableCheckBox.AutoSize = true;
            this.ShowDodBindableCheckBox.Location = new System.Drawing.Point(3, 72);
            this.ShowDodBindableCheckBox.Name = "ShowDodBindableCheckBox";
            this.ShowDodBindableCheckBox.Size = new System.Drawing.Size(93, 17);
            this.ShowDodBindableCheckBox.TabIndex = 3;
            this.ShowDodBindableCheckBox.Text = "Date of Death";
            this.ShowDodBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowOffspringBindableCheckBox
            // 
            this.ShowOffspringBindableCheckBox.AutoSize = true;
            this.ShowOffspringBindableCheckBox.Location = new System.Drawing.Point(3, 95);
            this.ShowOffspringBindableCheckBox.Name = "ShowOffspringBindableCheckBox";
            this.ShowOffspringBindableCheckBox.Size = new System.Drawing.Size(68, 17);
            this.ShowOffspringBindableCheckBox.TabIndex = 4;
            this.ShowOffspringBindableCheckBox.Text = "Offspring";
            this.ShowOffspringBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowParentsBindableCheckBox
            // 
            this.ShowParentsBindableCheckBox.AutoSize = true;
            this.ShowParentsBindableCheckBox.Location = new System.Drawing.Point(3, 118);
            this.ShowParentsBindableCheckBox.Name = "ShowParentsBindableCheckBox";
            this.ShowParentsBindableCheckBox.Size = new System.Drawing.Size(62, 17);
            this.ShowParentsBindableCheckBox.TabIndex = 5;
            this.ShowParentsBindableCheckBox.Text = "Parents";
            this.ShowParentsBindableCheckBox.UseVisualStyleBackColor = true;
            // 
            // DataToShowWizardBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DataToShowWizardBody";
            this.Size = new System.Drawing.Size(770, 424);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
