using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	/// <summary>
	/// Represents a single step in a wizard.
	/// </summary>
	public abstract class WizardStep : IWizardStep, IDisposable {
		private BindableField<bool> _isValid;
		private bool _disposed;
		/// <summary>
		/// Title of the wizard step, displayed in the top-left area of the wizard.
		/// </summary>
		public abstract string Title { get; }
		/// <summary>
		/// Gets the wizard body user interface for this wizard step.
		/// </summary>
		/// <returns>WizardBody instance.</returns>
		public abstract WizardBody GetWizardBody();
		/// <summary>
		/// Bound to the valid state of the step; typically bound to 'Next and 'Finish' button controls.
		/// </summary>
		public virtual BindableField<bool> IsValid {
			get {
				if (_isValid == null) {
					// Created on first access with the default value true, so a step is valid
					// unless it sets this to false.
					_isValid = new BindableField<bool>(true);
				}

				return _isValid;
			}
		}
		/// <summary>
		/// Occurs when the wizard step is switched to a first wizard step.
		/// </summary>
		public event EventHandler GoToFirstStep;
		/// <summary>
		/// Occurs when the wizard step is switched to a next wizard step.
		/// </summary>
		public event EventHandler GoToNextStep;
		/// <summary>
		/// Occurs when the wizard step is switched to a new wizard step.
		/// </summary>
		public event EventHandler GoToNewWizard;
		/// <summary>
		/// Occurs when the wizard step is switched to a replacement wizard step.
		/// </summary>
		public event EventHandler GoToReplacementWizard;
		/// <summary>
		/// Occurs when an external source wants this wizard instance to complete.
		/// </summary>
		public event EventHandler FinishWizard;
		/// <summary>
		/// Occurs when an external source wants this wizard instance to go to the next step option.
		/// </summary>
		public event EventHandler VirtualNextClick;
		/// <summary>
		/// Raises the GoToFirstStep event.
		/// </summary>
		protected void OnGoToFirstStep() {
			// Each of these raisers passes this step as the sender, so a listener can tell which
			// step asked for the navigation.
			Utility.FireEvent(GoToFirstStep, this);
		}
		/// <summary>
		/// Raises the GoToNextStep event.
		/// </summary>
		protected void OnGoToNextStep() {
			Utility.FireEvent(GoToNextStep, this);
		}
		/// <summary>
		/// Raises the GoToNewWizard event.
		/// </summary>
		protected void OnGoToNewWizard() {
			Utility.FireEvent(GoToNewWizard, this);
		}
		/// <summary>
		/// Raises the GoToReplacementWizard event.
		/// </summary>
		protected void OnGoToReplacementWizard() {
			Utility.FireEvent(GoToReplacementWizard, this);
		}
		/// <summary>
		/// Raises the FinishWizard event.
		/// </summary>
		protected void OnFinishWizard() {
			Utility.FireEvent(FinishWizard, this);
		}
		/// <summary>
		/// Raises the VirtualNextClick event.
		/// </summary>
		protected void OnVirtualNextClick() {
			// Lets a step move forward as if Next had been clicked, for example when an option is
			// double-clicked.
			Utility.FireEvent(VirtualNextClick, this);
		}
		protected virtual void Dispose(bool disposing) {
			// Reading IsValid creates the field if it was never created, so that it can be
			// disposed.
			IDisposable disposable = IsValid as IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
		}
		/// <summary>
		/// Occurs when the step wants a message shown to the user.
		/// </summary>
		public event EventHandler<ShowMessageEventArgs> ShowMessage;
		/// <summary>
		/// Raises the ShowMessage event.
		/// </summary>
		/// <param name="e">Contains information about the event.</param>
		protected void OnShowMessage(ShowMessageEventArgs e) {
			// Sends the request to show a message to the hosting UI; the step itself never shows
			// UI.
			Utility.FireEvent(ShowMessage, this, e);
		}
		/// <summary>
		/// Used to get a list of tips to show the user; an empty list is returned by default.
		/// </summary>
		public virtual List<Tip> Tips {
			// A new list is returned on each call, so changes to it are not kept.
			get { return new List<Tip>(); }
		}
		/// <summary>
		/// Gets a value indicating whether this instance has been disposed.
		/// </summary>
		/// <value><c>true</c> if disposed; otherwise, <c>false</c>.</value>
		protected bool Disposed {
			get { return _disposed; }
		}
		/// <summary>
		/// Cleans up any resources used by this instance.
		/// </summary>
		public void Dispose() {
			Dispose(true);
		}
	}
}
