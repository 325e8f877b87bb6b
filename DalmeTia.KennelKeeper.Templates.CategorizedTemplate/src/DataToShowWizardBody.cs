/*
 * Builds a wizard page with six bindable check boxes in one column, one per dog detail. Each check
 * box is kept in a public field so the code showing this body can bind it. The constructor creates
 * them in row order through CreateCheckBox, which positions each box and adds it.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// One check box per dog detail the dog pages may show.
    /// </summary>
    public class DataToShowWizardBody : WizardBody
    {
        public BindableCheckBox ShowOwnersBindableCheckBox;
        public BindableCheckBox ShowBreedersBindableCheckBox;
        public BindableCheckBox ShowDobBindableCheckBox;
        public BindableCheckBox ShowDodBindableCheckBox;
        public BindableCheckBox ShowOffspringBindableCheckBox;
        public BindableCheckBox ShowParentsBindableCheckBox;

        public DataToShowWizardBody()
        {
            // Layout stays suspended while the boxes are added, and ResumeLayout(false) resumes it
            // without forcing an immediate layout pass.
            SuspendLayout();
            ShowOwnersBindableCheckBox = CreateCheckBox("Show owners", 0);
            ShowBreedersBindableCheckBox = CreateCheckBox("Show breeders", 1);
            ShowDobBindableCheckBox = CreateCheckBox("Show date of birth", 2);
            ShowDodBindableCheckBox = CreateCheckBox("Show date of death", 3);
            ShowOffspringBindableCheckBox = CreateCheckBox("Show offspring", 4);
            ShowParentsBindableCheckBox = CreateCheckBox("Show parents", 5);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DataToShowWizardBody";
            Size = new Size(770, 424);
            ResumeLayout(false);
        }

        private BindableCheckBox CreateCheckBox(string text, int row)
        {
            BindableCheckBox checkBox = new BindableCheckBox();
            // Rows are 25 pixels apart below a top margin of 8. Row 0 sits at y 8 and row 5 at 8 +
            // 25 × 5 = 133, all at x 8.
            checkBox.Location = new Point(8, 8 + 25 * row);
            checkBox.AutoSize = true;
            checkBox.Text = text;
            Controls.Add(checkBox);
            return checkBox;
        }
    }
}
