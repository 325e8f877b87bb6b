using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	public abstract class Wizard : IWizard, IDisposable {
		private BindableField<bool> _isValid;
		private bool _disposed;
		/// <summary>
		/// Bindable outline text for the left side of the wizard.
		/// </summary>
		public virtual IBindableField<string> BindableOutlineText {
			// Returns a new field on each call, so it is not updated when OutlineText changes
			// later.
			get { return new BindableField<string>(OutlineText); }
		}
		/// <summary>
		/// Outline text for the left side of the wizard.
		/// </summary>
		public virtual string OutlineText {
			get { return string.Empty; }
		}
		/// <summary>
		/// Bound to the valid state of the active step; typically bound to 'Next' button control.
		/// </summary>
		public virtual BindableField<bool> IsValid {
			get {
				// Created on first access; the default of true means a wizard that never sets it
				// stays valid.
				if (_isValid == null) {
					_isValid = new BindableField<bool>(true);
				}

				return _isValid;
			}
		}
		/// <summary>
		/// Gets if the wizard allows the user to cancel it.
		/// </summary>
		public virtual bool AllowCancel {
			get { return true; }
		}
		/// <summary>
		/// Inform the wizard that the user initiates a request to cancel the wizard.
		/// </summary>
		public virtual void CancelInitiated() {
		}
		/// <summary>
		/// Inform the wizard that a user's request to cancel the wizard was not approved.
		/// </summary>
		public virtual void CancelRejected() {
		}
		/// <summary>
		/// Inform the wizard that the user has cancelled the wizard.
		/// </summary>
		public virtual void Cancelled() {
		}
		/// <summary>
		/// Inform the wizard that the user has finished the wizard.
		/// </summary>
		public virtual void Finished() {
		}
		/// <summary>
		/// Called internally to create the cancel confirmation message to show to the
		/// user.  Only called, when by default, AllowCancel returns true.
		/// </summary>
		public virtual ShowMessageEventArgs CreateCancelConfirmationMessage() {
			// The message text is fixed; override this method to change the caption, buttons or
			// icon.
			return new ShowMessageEventArgs("Confirm Cancel", "Are you sure want to cancel this wizard and discard any changes that were made?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
		protected virtual void Dispose(bool disposing) {
			// Reading IsValid here creates the field if it was never used, only to dispose it;
			// overrides of IsValid are honoured.
			IDisposable disposable = IsValid as IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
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
