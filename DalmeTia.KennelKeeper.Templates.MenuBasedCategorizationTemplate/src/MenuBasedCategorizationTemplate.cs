/*
 * Template class that the assembly-level Template attribute points to. It passes data-store
 * registration and default data creation on to MenuBasedCategorizationDataStore, and passes
 * website generation and the app-exit notice on to a handler object. Its configuration wizard type
 * is WebSiteSettingsWizard, and it returns no per-dog settings wizard.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

[assembly: Template(typeof(DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate.MenuBasedCategorizationTemplate))]

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	public class MenuBasedCategorizationTemplate : TemplateBase
	{
        /// <summary>
        /// One handler instance is created per template object. File generation, the exit notice
        /// and GetHandlers all use it, so they share whatever state it holds.
        /// </summary>
        private IHandlers catTemplateHandlers;

		public MenuBasedCategorizationTemplate()
		{
            catTemplateHandlers = new HandleMenuBasedCategorizationTemplateWizardChange();
		}

		public override string DisplayName
		{
			get { return "Menu-Based Categorization"; }
		}

		public override string Description
		{
			get { return "This template groups the dogs in categories accessible directly from the menu"; }
		}

		public override Type TemplateConfigurationWizardType
		{
			get { return typeof(WebSiteSettingsWizard); }
		}

		public override void RegisterDataStores(EntityController entityController)
		{
			MenuBasedCategorizationDataStore.RegisterDataStores(entityController);
		}

		public override void CreateDefaultData()
		{
			MenuBasedCategorizationDataStore.CreateDefaultData();
		}

		/// <summary>
		/// Returns null for every dog; this template supplies no per-dog settings wizard.
		/// </summary>
		public override Wizard GetDogSettingsWizard(Dog dog)
		{
			return null;
		}

		public override List<UploadFileInfo> GenerateWebsiteForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
		{
			// The progress callback is handed to the handler unchanged, and the handler's list of
			// files to upload is returned as is.
			return catTemplateHandlers.GenerateFilesForUpload(generateWebsiteForUploadProgressCallBack);
		}

		public override void NotifyAppExit()
		{
			catTemplateHandlers.NotifyAppExit();
		}

		public override IHandlers GetHandlers
		{
			get { return catTemplateHandlers; }
		}
	}
}
