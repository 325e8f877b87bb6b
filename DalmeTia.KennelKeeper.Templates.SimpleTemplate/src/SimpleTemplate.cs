/*
 * Plugs the simple website design into the application as a template. The assembly attribute names
 * this class, and the class supplies its name, description and configuration wizard type. Data
 * store setup and default data are delegated to SimpleTemplateDataStore. Website generation and
 * the exit notice go to the handler object created in the constructor.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

[assembly: Template(typeof(DalmeTia.KennelKeeper.Templates.SimpleTemplate.SimpleTemplate))]

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public class SimpleTemplate : TemplateBase
	{
		/// <summary>
		/// Created once per template instance and shared by upload generation, the exit notice and
		/// GetHandlers, so all three use the same handler.
		/// </summary>
		private IHandlers catTemplateHandlers;

		public SimpleTemplate()
		{
			this.catTemplateHandlers = new HandleSimpleTemplateWizardChange();
		}

		public override string DisplayName
		{
			get
			{
				return "Simple";
			}
		}

		public override string Description
		{
			get
			{
				return "This is a simple website design.";
			}
		}

		public override Type TemplateConfigurationWizardType
		{
			get { return typeof(WebSiteSettingsWizard); }
		}

		public override void RegisterDataStores(EntityController entityController)
		{
			SimpleTemplateDataStore.RegisterDataStores(entityController);
		}

		public override void CreateDefaultData()
		{
			SimpleTemplateDataStore.CreateDefaultData();
		}

		public override System.Collections.Generic.List<UploadFileInfo> GenerateWebsiteForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
		{
			return catTemplateHandlers.GenerateFilesForUpload(generateWebsiteForUploadProgressCallBack);
		}

		public override void NotifyAppExit()
		{
			catTemplateHandlers.NotifyAppExit();
		}

		public override BusinessLogic.Wizard GetDogSettingsWizard(DalmeTia.KennelKeeper.DataModel.Dog dog)
		{
			return null;
		}

		public override IHandlers GetHandlers
		{
			get
			{
				return this.catTemplateHandlers;
			}
		}
	}
}
