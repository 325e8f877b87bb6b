/*
 * Lays out a wizard page holding one labelled combo box for an alignment setting, built by
 * FontWizardBody's shared factory.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The alignment of one part of the website.
    /// </summary>
    public class AlignmentWizardBody : WizardBody
    {
        public LabeledBindableComboBox AlignmentLabeledBindableComboBox;

        public AlignmentWizardBody()
        {
            // Layout is suspended while the box is added and sized, then resumed without forcing a
            // layout pass.
            SuspendLayout();
            AlignmentLabeledBindableComboBox = FontWizardBody.CreateComboBox("Alignment", 3);
            Controls.Add(AlignmentLabeledBindableComboBox);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "AlignmentWizardBody";
            Size = new Size(770, 424);
            ResumeLayout(false);
        }
    }
}
