/*
 * Carries an accept button and a cancel button from the raiser of an event to its handlers. Both
 * are set once by the constructor and only exposed through read-only properties.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client {
    public class RegisterDefaultButtonsEventArgs : EventArgs {
        private readonly IButtonControl _acceptButton;
        private readonly IButtonControl _cancelButton;
        /// <summary>
        /// Neither argument is checked, so either property may be null.
        /// </summary>
        public RegisterDefaultButtonsEventArgs(IButtonControl acceptButton, IButtonControl cancelButton) {
            _acceptButton = acceptButton;
            _cancelButton = cancelButton;
        }
        public IButtonControl AcceptButton {
            get { return _acceptButton; }
        }
        public IButtonControl CancelButton {
            get { return _cancelButton; }
        }
    }
}
