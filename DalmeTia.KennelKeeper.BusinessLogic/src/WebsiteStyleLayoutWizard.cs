/*
 * Groups the website style wizards: the front page wizard comes first, followed by the selected
 * template's configuration wizard if a template is selected.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class WebsiteStyleLayoutWizard : ParentWizard
	{
		public WebsiteStyleLayoutWizard()
		{
			this.Children.Add(new FrontPageWizard());
			
			if(DataStore.WebSiteSettings.SelectedTemplate.Child != null)
			{
				// Created by reflection, so the configuration type needs a public parameterless
				// constructor and must implement IWizard, or the cast fails.
				Children.Add( (IWizard)Activator.CreateInstance(ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child).TemplateConfigurationWizardType) ); 
			}
		}
		
		public override string OutlineText 
		{
			get
			{
				return "Website Style/Layout";
			}
		}

	}
}
