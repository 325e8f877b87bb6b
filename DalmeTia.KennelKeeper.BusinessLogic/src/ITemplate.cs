/*
 * Declares what the application needs from a website template: its data stores and default data, a
 * version, the handlers behind the preview, and generation of the files to upload.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A website template plug-in (see TemplateBase and TemplateAttribute).
	/// </summary>
	public interface ITemplate
	{
		string DisplayName { get; }
		Type TemplateConfigurationWizardType { get; }
		void RegisterDataStores(EntityController entityController);
		void CreateDefaultData();
		int Version { get; }
		IHandlers GetHandlers { get; }
		/// <summary>
		/// The callback receives progress from 0 to 1 and can cancel by returning false.
		/// </summary>
		List<UploadFileInfo> GenerateWebsiteForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack);
		void NotifyAppExit();
	}
}
