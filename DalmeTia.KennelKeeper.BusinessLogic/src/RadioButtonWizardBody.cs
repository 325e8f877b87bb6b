/*
 * Builds one auto-sized radio button per option of the step when constructed. Each button is
 * tagged with its option, and the button whose option equals the step's current SelectedOption
 * starts checked. When a button becomes checked, its option is written back to the step.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Shows one radio button per option of a RadioButtonWizardStep; checking a button makes its
    /// option the step's SelectedOption.
    /// </summary>
    public partial class RadioButtonWizardBody : WizardBody
    {
        private RadioButtonWizardStep _step;

        /// <summary>
        /// Leaves _step null and the panel empty.
        /// </summary>
        public RadioButtonWizardBody()
        {
            InitializeComponent();
        }

        public RadioButtonWizardBody(RadioButtonWizardStep step)
        {
            InitializeComponent();
            _step = step;

            foreach (RadioButtonWizardStep.Option option in _step.Options)
            {
                RadioButton radioButton = new RadioButton();
                radioButton.Text = option.Text;
                radioButton.AutoSize = true;
                radioButton.Tag = option;
                radioButton.Checked = (option == _step.SelectedOption);
                radioButton.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                _radioButtonFlowLayoutPanel.Controls.Add(radioButton);
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // Checking one button unchecks the previous one and raises CheckedChanged on both;
            // only the newly checked one updates the step.
            if (radioButton.Checked)
            {
                _step.SelectedOption = radioButton.Tag;
            }
        }
    }
}
