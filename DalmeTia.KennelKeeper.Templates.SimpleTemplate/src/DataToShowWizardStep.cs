/*
 * Shows a page of check boxes that decide which dog details appear on the generated website.
 * Unlike the entity-based steps it takes no entity. Each box is bound to a field of
 * SimpleTemplateDataStore.WebSiteSettings, which is read at the moment GetWizardBody runs, so it
 * reflects the settings current at that time.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Templates.SimpleTemplate;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public sealed class DataToShowWizardStep : WizardStep
	{
		public DataToShowWizardStep()
		{
		}

		public override string Title
		{
			get
			{
				return "Select the data to be shown on the website";
			}
		}

		public override WizardBody GetWizardBody()
		{
			DataToShowWizardBody body = new DataToShowWizardBody();
			// Check boxes and settings fields pair one to one; a new box on the body stays unbound
			// unless it gets its own Bind call here.
			body.ShowOwnersBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowOwners));
			body.ShowBreedersBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowBreeders));
			body.ShowDobBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowDob));
			body.ShowDodBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowDod));
			body.ShowOffspringBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowOffspring));
			body.ShowParentsBindableCheckBox.Bind(new BindableCheckBoxSettings(SimpleTemplateDataStore.WebSiteSettings.ShowParents));
			return body;
		}

		public override System.Collections.Generic.List<Tip> Tips
		{
			get
			{
				// A new tip list is built on every read, so callers may change it without touching
				// later results.
				return new System.Collections.Generic.List<Tip>(new Tip[]{
				new Tip("What does the data to be shown on website settings control?",
				@"<p>The data to be shown on website settings control which information is to be shown on the website. These settings are applied to all the pages.</p>")});
			}
		}
	}
}
