/*
 * Builds three labelled drop-down lists in code, for font, colour and size, and stacks them at
 * fixed vertical offsets. The fields are public so the controls can be bound from outside.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The font, colour and size of one kind of text on the website.
    /// </summary>
    public class FontWizardBody : WizardBody
    {
        public LabeledBindableComboBox FontLabeledBindableComboBox;
        public LabeledBindableComboBox FontColorLabeledBindableComboBox;
        public LabeledBindableComboBox FontSizeLabeledBindableComboBox;

        public FontWizardBody()
        {
            // Layout is suspended while the controls are added and sized, then resumed without
            // forcing an immediate layout pass.
            SuspendLayout();
            // Tops of 3, 40 and 77 place the rows 37 pixels apart. That fits each 31-pixel-high
            // box with a 6-pixel gap.
            FontLabeledBindableComboBox = CreateComboBox("Font", 3);
            Controls.Add(FontLabeledBindableComboBox);
            FontColorLabeledBindableComboBox = CreateComboBox("Color", 40);
            Controls.Add(FontColorLabeledBindableComboBox);
            FontSizeLabeledBindableComboBox = CreateComboBox("Size", 77);
            Controls.Add(FontSizeLabeledBindableComboBox);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FontWizardBody";
            Size = new Size(770, 424);
            ResumeLayout(false);
        }

        /// <summary>
        /// Internal and static, so it needs no instance. The DropDownList style limits the user to
        /// the listed items, with no free text.
        /// </summary>
        internal static LabeledBindableComboBox CreateComboBox(string text, int top)
        {
            LabeledBindableComboBox comboBox = new LabeledBindableComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Location = new Point(3, top);
            comboBox.Padding = new Padding(5);
            comboBox.Size = new Size(379, 31);
            comboBox.Text = text;
            return comboBox;
        }
    }
}
