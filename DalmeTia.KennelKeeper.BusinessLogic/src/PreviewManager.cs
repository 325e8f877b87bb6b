using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Passes wizard changes and preview clicks to the handlers of the selected template and keeps
	/// the page they pick on show.
	/// </summary>
	public class PreviewManager
	{
		IHandlers _handlers;
		IPageHandler _currentPage;
		IWizard _registeredWizard;
		ILeafWizard _registeredLeafWizard;
		IWizardStep _registeredWizardStep;
		bool _inactiveContentChanged;
		NullTemplateHandler _nullTemplateHandler;

		public PreviewManager()
		{
			_handlers = null;
			_currentPage = null;
			_registeredWizard = null;
			_registeredLeafWizard = null;
			_registeredWizardStep = null;
			_inactiveContentChanged = false;
		}

		public void HandleWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep, EventArgs e)
		{
			if (!UpdateHandlers())
			{
				return;
			}

			// The template watches content of the active wizard that the shown page leaves out;
			// registration follows the active wizard, leaf and step.
			if ((wiz != _registeredWizard) || (leafWiz != _registeredLeafWizard) || (wizStep != _registeredWizardStep))
			{
				_handlers.UnRegisterTemplateSpecificInactiveWizard(_registeredWizard, _registeredLeafWizard, _registeredWizardStep);
				_handlers.RegisterTemplateSpecificInactiveWizard(wiz, leafWiz, wizStep);
				if (_handlers == _nullTemplateHandler)
				{
					_nullTemplateHandler.UnRegisterInactiveWizardEvents(_registeredWizard, _registeredLeafWizard, _registeredWizardStep);
					_nullTemplateHandler.RegisterInactiveWizardEvents(wiz, leafWiz, wizStep);
				}
				_registeredWizard = wiz;
				_registeredLeafWizard = leafWiz;
				_registeredWizardStep = wizStep;
			}

			IWizardHandler wizardHandler = _handlers.ProcessWizard(wiz);
			if (wizardHandler != null)
			{
				ShowPage(wizardHandler.ProcessLeafWizard(leafWiz));
			}
		}

		public void ClickHandler(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep, EventArgs e)
		{
			PreviewEventArgs previewArgs = e as PreviewEventArgs;
			if ((previewArgs == null) || !UpdateHandlers())
			{
				return;
			}

			IClickHandler clickHandler = _handlers.ProcessClick(previewArgs);
			if (clickHandler != null)
			{
				ShowPage(clickHandler.ProcessWebPage(previewArgs));
			}
		}

		/// <summary>
		/// Takes the handlers of the template now selected, or the null template's when none is;
		/// a new selection is initialized and the page shown so far is dropped. Returns false when
		/// there are no handlers.
		/// </summary>
		bool UpdateHandlers()
		{
			if (_nullTemplateHandler == null)
			{
				_nullTemplateHandler = new NullTemplateHandler();
			}
			IHandlers handlers = _nullTemplateHandler;
			TemplateData templateData = DataStore.WebSiteSettings.SelectedTemplate.Child;
			if (templateData != null)
			{
				ITemplate template = ApplicationController.GetTemplateForTemplateData(templateData);
				if (template != null)
				{
					handlers = template.GetHandlers;
				}
			}

			if (handlers != _handlers)
			{
				if (_handlers != null)
				{
					_handlers.UnRegisterTemplateSpecificInactiveWizard(_registeredWizard, _registeredLeafWizard, _registeredWizardStep);
					if (_handlers == _nullTemplateHandler)
					{
						_nullTemplateHandler.UnRegisterInactiveWizardEvents(_registeredWizard, _registeredLeafWizard, _registeredWizardStep);
					}
					_handlers.NotifyTemplateSpecficInactiveWizardChangeEvent -= new EventHandler(OnInactiveWizardChange);
				}
				if (_currentPage != null)
				{
					_currentPage.UnRegisterEvents();
					_currentPage = null;
				}
				_registeredWizard = null;
				_registeredLeafWizard = null;
				_registeredWizardStep = null;
				_inactiveContentChanged = false;

				_handlers = handlers;
				if (_handlers != null)
				{
					_handlers.NotifyTemplateSpecficInactiveWizardChangeEvent += new EventHandler(OnInactiveWizardChange);
					_handlers.Initialize();
				}
			}
			return (_handlers != null);
		}

		/// <summary>
		/// Content off the shown page changed, so the next page is drawn afresh even when it equals
		/// the one on show.
		/// </summary>
		void OnInactiveWizardChange(object sender, EventArgs e)
		{
			_inactiveContentChanged = true;
		}

		void ShowPage(IPageHandler pageHandler)
		{
			if (pageHandler == null)
			{
				return;
			}

			if ((_currentPage == null) || !pageHandler.Equals(_currentPage) || pageHandler.ForceUpdate() || _inactiveContentChanged)
			{
				if (_currentPage != null)
				{
					_currentPage.UnRegisterEvents();
				}
				pageHandler.DisplayWebPage();
				_currentPage = pageHandler;
				_inactiveContentChanged = false;
			}
		}
	}
}
