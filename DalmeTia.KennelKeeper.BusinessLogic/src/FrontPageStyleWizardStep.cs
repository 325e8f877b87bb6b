/*
 * Supplies the wizard page where the website's front page style is chosen: a fixed title, a body
 * with one combo box, and one help tip. GetWizardBody builds a new body on each call and ties its
 * combo box to the front page style setting held in the data store's web site settings, with the
 * choices taken from the FrontPageStyle enumeration. Both the body and the tip list are created
 * fresh on each request, so nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using Entity = DalmeTia.KennelKeeper.DataModel.WebSiteSettings;
using Wizard = DalmeTia.KennelKeeper.BusinessLogic.FrontPageStyleWizard;
using Step = DalmeTia.KennelKeeper.BusinessLogic.FrontPageStyleWizardStep;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Represents the step where the front page style will be entered.
    /// </summary>
    public class FrontPageStyleWizardStep : WizardStep
	{
		#region Constructor
		
		/// <summary>
		/// Creates a new FrontPageStyleWizardStep object.
		/// </summary>
		public FrontPageStyleWizardStep ()
		{
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Fixed heading text for this page; it does not depend on any stored setting.
		/// </summary>
		public override string Title
		{
            get { return "Select the style for the front page"; }
        }

		#endregion

		#region Methods

		public override WizardBody GetWizardBody()
		{
            FrontPageStyleWizardBody wizardBody = new FrontPageStyleWizardBody();

            // The choices come from the FrontPageStyle enumeration values, and the selected value
            // is tied to the stored front page style setting rather than to a field of this step.
            wizardBody.FrontPageStyleLabeledBindableComboBox.Bind(
				new Binding.Controls.LabeledBindableComboBoxSettings(
					new Binding.Controls.BindableComboBoxSettings(
						new Binding.Controls.EnumComboBoxList<Entity.FrontPageStyle> ( false ),
						KennelKeeper.DataModel.DataStore.WebSiteSettings.FrontPageStyleSetting ) ) );

			return wizardBody;
        }

        public override List<Tip> Tips
		{
			get
			{
				// A new list is built on each read, so a caller that changes the returned list
				// does not affect later reads.
				return new List<Tip> {
					new Tip ( "What are the available styles?",
							"<p>There are three front page styles available: Slide Show, Single Picture and Custom. " +
							"Different templates may display these styles in different ways, but the typical " +
							"display is as follows.</p>" +
							"<p>A Slide Show front page contains a slide show of all pictures on the website. The user " +
							"can browse through the pictures and can navigate to the page for any of the pictured dogs. The " +
							"template may also display the user-specified text as defined on the Front Page Text wizard.</p>" +
							"<p>A Single Picture front page contains a single picture that you specify (on the Front Page Picture wizard), " +
							"for example a kennel logo. Like the Slide Show style, the template may also display the user-specified " +
							"text as defined on the Front Page Text wizard.</p>" +
							"<p>A Custom front page simply shows the text defined in the Front Page text wizard.</p>"
					) };
            }
        }

        #endregion
    }
}
