using System;

using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Adds an event handler for create dog link to the BindableHtmlEditorSettings.
	/// </summary>
	public class EnhancedBindableHtmlEditorSettings : BindableHtmlEditorSettings
	{
		/// <summary>
		/// Explicit backing delegates let the events be raised from internal On methods rather than
		/// only inside the event declaration.
		/// </summary>
		private EventHandler<HtmlSelectionEventArgs> _createDogLinkClickEventHandler;
		private EventHandler<HtmlSelectionEventArgs> _createPictureClickEventHandler;

		public EnhancedBindableHtmlEditorSettings(IBindableField<string> html)
			: base(html)
		{
		}

		/// <summary>
		/// Raised when the create link to dog button is clicked.
		/// </summary>
		internal event EventHandler<HtmlSelectionEventArgs> CreateDogLinkClick
		{
			add { _createDogLinkClickEventHandler += value; }
			remove { _createDogLinkClickEventHandler -= value; }
		}

		/// <summary>
		/// Called by the editor when its create-dog-link button is clicked; the current selection
		/// travels with the event so the handler can wrap it.
		/// </summary>
		internal void OnCreateDogLinkClick(HtmlSelection htmlSelection)
		{
			Utility.FireEvent(_createDogLinkClickEventHandler, this, new HtmlSelectionEventArgs(htmlSelection));
		}

		/// <summary>
		/// Raised when the create picture button is clicked.
		/// </summary>
		internal event EventHandler<HtmlSelectionEventArgs> CreatePictureClick
		{
			add { _createPictureClickEventHandler += value; }
			remove { _createPictureClickEventHandler -= value; }
		}

		/// <summary>
		/// Same pattern as dog links, for inserting a picture at the current selection.
		/// </summary>
		internal void OnCreatePictureClick(HtmlSelection htmlSelection)
		{
			Utility.FireEvent(_createPictureClickEventHandler, this, new HtmlSelectionEventArgs(htmlSelection));
		}
	}
}
