/*
 * Picks which wizard, if any, the website-update task opens. CanShow checks for a license, then a
 * chosen template, then an FTP server name when uploading by FTP. At each failed check it asks the
 * user whether to fix it, and it stores the chosen wizard for WizardType to report. CanShow must
 * therefore run before WizardType is read.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    public class UpdateWebsiteTaskListItem : TaskListItem
    {
        /// <summary>
        /// Set only by CanShow. WizardType returns this field rather than the type passed to the
        /// constructor.
        /// </summary>
        private Type _wizardType;

        public UpdateWebsiteTaskListItem(string title, Type wizardType)
            : base(title, wizardType)
        {
        }

        public override Type WizardType
        {
            get { return _wizardType; }
        }

        public override bool CanShow()
        {
            // With no license, the user may open the purchase page, tagged with the install key,
            // but the task never opens.
            if (ApplicationController.License == null)
            {
                if (MessageBox.Show("Website updating is not supported in the evaluation version. Would you like to purchase Kennel Keeper now?", "Not Supported", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://www.vendor.example/kennelkeeper/buy.htm?k=" + Main.GetInstallKey());
                }

                return false;
            }

            // The template is checked before the FTP server, so a user missing both is sent to
            // template selection first.
            if (DataStore.WebSiteSettings.SelectedTemplate.Child == null)
            {
                if (MessageBox.Show("A website template must be selected before updating the website. Would you like to select a template now?", "No Template Selected", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    _wizardType = typeof(ChooseTemplateWizard);
                    return true;
                }

                return false;
            }
            else if (DataStore.UploadSettings.HostType.Value == UploadSettings.UploadHostType.FtpServer && String.IsNullOrEmpty(DataStore.UploadSettings.FtpServer.Value))
            {
                // Reached only when uploading by FTP and the server name is null or empty. Other
                // host types skip this check.
                if (MessageBox.Show("The FTP server must be set before updating the website. Would you like to set it now?", "No FTP Server Set", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    _wizardType = typeof(UploadSettingsWizard);
                    return true;
                }

                return false;
            }

            // All checks passed, so the normal update wizard is used.
            _wizardType = typeof(UpdateWebsiteSetupWizard);
            return true;
        }
    }
}
