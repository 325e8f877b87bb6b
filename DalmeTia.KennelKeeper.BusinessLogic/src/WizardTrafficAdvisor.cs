using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	// I thought about using the controller controller pattern for this particular
	// problem, and I decided against it.  I think it's more elegent and 
	// precise to contstruct a single adviser class sitting between wizards and
	// previews to delegate.
	public class WizardTrafficAdvisor
	{
		WizardController _wizardController; // This is a pointer to the global instance.
		PreviewManager _previewManager;
		bool _previewControllerIsReady;
		bool _deferInitPreviewManager;

		public WizardTrafficAdvisor()
		{
			_previewManager = null;
			_wizardController = null;
			_previewControllerIsReady = _deferInitPreviewManager = false;
		}
		
		public void InitializePreviewControlManager()
		{
			if ( _previewControllerIsReady )
			{
				_previewManager = new PreviewManager();
				// The preview starts on the page of the wizard now open, or the front page.
				OnWizardChange(this, EventArgs.Empty);
			}
			else
			{
				_deferInitPreviewManager = true;
			}
		}

		public void RegisterWizardChangeEvents()
		{
			_wizardController = ApplicationController.WizardController;
			// Listen to changes on wizard by way of new OnWizardChange event handler
			_wizardController.Changed += new EventHandler<EventArgs>(OnWizardChange);
		}

		public void RegisterClickEventsFromPreview()
		{
			PreviewController.PreviewDataInfo += new EventHandler<PreviewEventArgs>(OnClick);
			_previewControllerIsReady = true;
			if ( _deferInitPreviewManager )
			{
				InitializePreviewControlManager();
			}
		}

		// This routine and its callback are the keystones for this object
		protected void OnWizardChange(object sender, EventArgs e)
		{
			if (_previewManager != null)
			{
				_previewManager.HandleWizard(GetActiveWizard, GetActiveLeafWizard, GetActiveWizardStep, e);
			}
		}

		protected void OnClick(object sender, EventArgs e)
		{
			if (_previewManager != null)
			{
				_previewManager.ClickHandler(GetActiveWizard, GetActiveLeafWizard, GetActiveWizardStep, e);
			}
		}

		protected IWizard GetActiveWizard { get { return _wizardController.ActiveWizard; } }
		protected ILeafWizard GetActiveLeafWizard { get { return _wizardController.ActiveLeaf; } }
		protected IWizardStep GetActiveWizardStep { get { return _wizardController.ActiveStep; } }
	}
}
