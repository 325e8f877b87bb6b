using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Represents the body of a DogCategory filter. Provides controls to enter the name and description to filter the list.
    /// </summary>
    public class DogCategoryListFilterBody : ListFilterBody
    {
        private IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DogCategoryListFilterBody"/> class.
        /// </summary>
        public DogCategoryListFilterBody()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Provides a way to layout the items inside the body.
        /// </summary>
        /// <returns>
        /// A value of type <see cref="FlowLayoutPanel"/> is returned, which is the layout panel.
        /// </returns>
        public override FlowLayoutPanel FlowLayoutPanel
        {
            get
            {
                // Null until InitializeComponent has run in the constructor.
                return flowLayoutPanel1;
            }
        }

        /// <summary>
        /// Releases all resources used by the System.Windows.Forms.UserControl.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Nothing shown assigns components, so this is usually skipped; base.Dispose disposes
            // the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while the controls are added and sized, so the panel is not laid
        /// out once per property change; ResumeLayout(false) skips an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.NameLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.DescriptionLabeledBindableTextBox = new DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.NameLabeledBindableTextBox);
            this.flowLayoutPanel1.Controls.Add(this.DescriptionLabeledBindableTextBox);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(423, 215);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // NameLabeledBindableTextBox
            // 
            this.NameLabeledBindableTextBox.Location = new System.Drawing.Point(3, 3);
            this.NameLabeledBindableTextBox.Name = "NameLabeledBindableTextBox";
            this.NameLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.NameLabeledBindableTextBox.Size = new System.Drawing.Size(296, 30);
            this.NameLabeledBindableTextBox.TabIndex = 1;
            this.NameLabeledBindableTextBox.Text = "Name";
            // 
            // DescriptionLabeledBindableTextBox
            // 
            this.DescriptionLabeledBindableTextBox.Location = new System.Drawing.Point(3, 39);
            this.DescriptionLabeledBindableTextBox.Name = "DescriptionLabeledBindableTextBox";
            this.DescriptionLabeledBindableTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.DescriptionLabeledBindableTextBox.Size = new System.Drawing.Size(296, 30);
            this.DescriptionLabeledBindableTextBox.TabIndex = 6;
            this.DescriptionLabeledBindableTextBox.Text = "Description";
            // 
            // DogCategoryListFilterBody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DogCategoryListFilterBody";
            this.Size = new System.Drawing.Size(423, 215);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Internal so code elsewhere in the assembly can reach the text box.
        /// </summary>
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox NameLabeledBindableTextBox;
        private FlowLayoutPanel flowLayoutPanel1;
        internal DalmeTia.KennelKeeper.Binding.Controls.LabeledBindableTextBox DescriptionLabeledBindableTextBox;
    }
}
