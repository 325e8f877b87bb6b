/*
 * Builds a wizard page with a labelled background-colour combo box and up to six check boxes for
 * the dog details a page shows. Each check box is created lazily. Its property getter passes its
 * backing field to CheckBox by reference, so the first read creates, positions and adds the box,
 * and later reads return the same instance.
 */
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The website's background colour and, for a step that asks for them, the check boxes of the
    /// dog details a dog's page shows; each check box is added when first asked for.
    /// </summary>
    public class BackgroundWizardBody : WizardBody
    {
        public LabeledBindableComboBox BackgroundColorLabeledBindableComboBox;
        private BindableCheckBox _showDob, _showDod, _showOwners, _showBreeders, _showOffspring, _showParents;

        public BackgroundWizardBody()
        {
            SuspendLayout();
            // Built by the same shared factory as the other wizard bodies' combo boxes.
            BackgroundColorLabeledBindableComboBox = FontWizardBody.CreateComboBox("Background Color", 3);
            Controls.Add(BackgroundColorLabeledBindableComboBox);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "BackgroundWizardBody";
            Size = new Size(770, 424);
            ResumeLayout(false);
        }

        /// <summary>
        /// Each property has a fixed row from 0 to 5, whichever property is read first, so the
        /// boxes keep their order on the page.
        /// </summary>
        public BindableCheckBox ShowDobBindableCheckBox { get { return CheckBox(ref _showDob, "Show date of birth", 0); } }
        public BindableCheckBox ShowDodBindableCheckBox { get { return CheckBox(ref _showDod, "Show date of death", 1); } }
        public BindableCheckBox ShowOwnersBindableCheckBox { get { return CheckBox(ref _showOwners, "Show owners", 2); } }
        public BindableCheckBox ShowBreedersBindableCheckBox { get { return CheckBox(ref _showBreeders, "Show breeders", 3); } }
        public BindableCheckBox ShowOffspringBindableCheckBox { get { return CheckBox(ref _showOffspring, "Show offspring", 4); } }
        public BindableCheckBox ShowParentsBindableCheckBox { get { return CheckBox(ref _showParents, "Show parents", 5); } }

        private BindableCheckBox CheckBox(ref BindableCheckBox checkBox, string text, int row)
        {
            // Only boxes that have been read are ever created; the others never appear on the
            // page.
            if (checkBox == null)
            {
                checkBox = new BindableCheckBox();
                // Each row sits 25 pixels below the one before it, starting at 45. Row 0 is at y
                // 45 and row 5 at y 170.
                checkBox.Location = new Point(8, 45 + 25 * row);
                checkBox.AutoSize = true;
                checkBox.Text = text;
                Controls.Add(checkBox);
            }
            return checkBox;
        }
    }
}
