using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A template's entry point for the preview: finds the page for the active wizard or for a
	/// clicked link.
	/// </summary>
	public interface IHandlers
	{
		event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent;
		void Initialize();
		IWizardHandler ProcessWizard(IWizard CurrentActiveWizard);
		IClickHandler ProcessClick(PreviewEventArgs e);
		void RegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep);
		void UnRegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep);
		List<UploadFileInfo> GenerateFilesForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack);
		void NotifyAppExit();
	}
}
