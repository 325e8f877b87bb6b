/*
 * Wizard page for FTP upload settings whose group box height tracks its auto-sized field panel.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    using System;
    using System.Windows.Forms;

    public partial class UploadSettingsWizardBody : WizardBody
    {
        public UploadSettingsWizardBody()
        {
            this.InitializeComponent();
        }

        private void flowLayoutPanel2_Resize(object sender, EventArgs e)
        {
            // Runs when the panel resizes as fields wrap; a 78-pixel panel gives a 98-pixel group
            // box.
            this.SettingsBindableGroupBox.Height = this.flowLayoutPanel2.Height + 20;
        }
    }
}
