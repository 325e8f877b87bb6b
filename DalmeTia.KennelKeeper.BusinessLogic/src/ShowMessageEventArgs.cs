/*
 * Carries the settings for a message box shown in response to an event. A handler may adjust Text
 * and Icon and then call Show with an owner window, after which DialogResult holds the button the
 * user chose.
 */
using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class ShowMessageEventArgs : EventArgs
    {
        private string                  _caption;
        private string                  _text;
        private MessageBoxButtons       _buttons;
        private MessageBoxIcon          _icon;
        /// <summary>
        /// Holds DialogResult.None, the enum's default, until Show has run.
        /// </summary>
        private DialogResult            _dialogResult;
        
        public ShowMessageEventArgs( string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon )
        {
            _caption = caption;
            _text = text;
            _buttons = buttons;
            _icon = icon;
        }
        
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        
        public MessageBoxIcon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
        }
        
        /// <summary>
        /// MessageBox.Show is modal, so this returns only after the box is closed.
        /// </summary>
        public void Show( IWin32Window owner )
        {
            _dialogResult = MessageBox.Show( owner, _text, _caption, _buttons, _icon );
        }
    }
}
