/*
 * Builds a body showing the front page picture, bound to the edited file data of the child of the
 * web site settings' FrontPagePicture relationship. It wires two links: one asks the owning wizard
 * to open a new wizard, and the other deletes that child and goes back to the first step. The body
 * is built fresh on each GetWizardBody call.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Shows the front page picture, with links to choose another one or to remove it.
    /// </summary>
    public sealed class FrontPagePictureWizardStep : WizardStep
    {
        public override string Title
        {
            get { return "The front page picture"; }
        }

        public override WizardBody GetWizardBody()
        {
            FrontPagePictureWizardBody wizardBody = new FrontPagePictureWizardBody();
            wizardBody.PictureBindablePictureBox.Bind(new BindablePictureBoxSettings(DataStore.WebSiteSettings.FrontPagePicture.Child.EditedFileData));

            BindableLinkLabelSettings changePictureLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<string>("Select another picture"));
            changePictureLinkLabelSettings.Click += changePictureLinkLabelSettings_Click;
            wizardBody.ChangePictureBindableLinkLabel.Bind(changePictureLinkLabelSettings);

            BindableLinkLabelSettings removePictureLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<string>("Remove the picture"));
            removePictureLinkLabelSettings.Click += removePictureLinkLabelSettings_Click;
            wizardBody.RemovePictureBindableLinkLabel.Bind(removePictureLinkLabelSettings);

            return wizardBody;
        }

        private void changePictureLinkLabelSettings_Click(object sender, EventArgs e)
        {
            // Which wizard opens is decided by the owning wizard; this step only raises the
            // request.
            OnGoToNewWizard();
        }

        /// <summary>
        /// The first step is built again, which is then the step for a picture not set.
        /// </summary>
        private void removePictureLinkLabelSettings_Click(object sender, EventArgs e)
        {
            // The deletion has to come before OnGoToFirstStep, so that the rebuilt first step
            // finds no picture set.
            DataStore.WebSiteSettings.FrontPagePicture.Child.Delete();
            OnGoToFirstStep();
        }
    }
}
