/*
 * A wizard body holding one labelled colour combo box, built by FontWizardBody.CreateComboBox and
 * added between SuspendLayout and ResumeLayout.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The colour of one part of the website.
    /// </summary>
    public class ColorWizardBody : WizardBody
    {
        public LabeledBindableComboBox FontColorLabeledBindableComboBox;

        public ColorWizardBody()
        {
            // ResumeLayout(false) below resumes layout without forcing an immediate pass once the
            // box and size are set.
            SuspendLayout();
            FontColorLabeledBindableComboBox = FontWizardBody.CreateComboBox("Color", 3);
            Controls.Add(FontColorLabeledBindableComboBox);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ColorWizardBody";
            Size = new Size(770, 424);
            ResumeLayout(false);
        }
    }
}
