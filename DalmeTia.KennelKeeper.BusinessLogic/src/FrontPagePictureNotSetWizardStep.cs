/*
 * Wizard step shown while no front page picture is chosen. Its body holds a "Select a picture"
 * link, and clicking the link calls OnGoToNewWizard to open a sub-wizard.
 */
using System;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Prompts the user to select the front page picture.
	/// </summary>
	public sealed class FrontPagePictureNotSetWizardStep : WizardStep
	{
		public override string Title
		{
			get { return "The front page picture has not been selected"; }
		}

		public override WizardBody GetWizardBody()
		{
			SingleRelationshipNotSetWizardBody wizardBody = new SingleRelationshipNotSetWizardBody();
			BindableLinkLabelSettings setRelationshipLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<string>("Select a picture"));
			// A new settings object is made on each GetWizardBody call, so each body gets its own
			// click handler.
			setRelationshipLinkLabelSettings.Click += setRelationshipLinkLabelSettings_Click;
			wizardBody.SetRelationshipBindableLinkLabel.Bind(setRelationshipLinkLabelSettings);
			return wizardBody;
		}

		private void setRelationshipLinkLabelSettings_Click(object sender, EventArgs e)
		{
			OnGoToNewWizard();
		}
	}
}
