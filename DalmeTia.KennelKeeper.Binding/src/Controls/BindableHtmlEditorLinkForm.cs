/*
 * Modal dialog that collects an address and a display text, which callers read through Url and
 * LinkText after it closes. The buttons' DialogResult values close it, and AcceptButton and
 * CancelButton map Enter to OK and Escape to Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Dialog that asks for a link's address and text. The text starts as the text selected in the
    /// editor. OK closes with DialogResult.OK, Cancel with DialogResult.Cancel.
    /// </summary>
    public class BindableHtmlEditorLinkForm : Form
    {
        private Label _urlLabel;
        private TextBox _urlTextBox;
        private Label _linkTextLabel;
        private TextBox _linkTextTextBox;
        private Button _okButton;
        private Button _cancelButton;

        public BindableHtmlEditorLinkForm(string linkText)
        {
            InitializeComponent();
            // This has to follow InitializeComponent, which creates the text box.
            _linkTextTextBox.Text = linkText;
        }

        public string Url
        {
            get { return _urlTextBox.Text; }
        }

        public string LinkText
        {
            get { return _linkTextTextBox.Text; }
        }

        private void InitializeComponent()
        {
            this._urlLabel = new Label();
            this._urlTextBox = new TextBox();
            this._linkTextLabel = new Label();
            this._linkTextTextBox = new TextBox();
            this._okButton = new Button();
            this._cancelButton = new Button();
            this.SuspendLayout();
            // 
            // _urlLabel
            // 
            this._urlLabel.AutoSize = true;
            this._urlLabel.Location = new Point(12, 15);
            this._urlLabel.Text = "Address:";
            // 
            // _urlTextBox
            // 
            this._urlTextBox.Location = new Point(80, 12);
            this._urlTextBox.Size = new Size(260, 20);
            this._urlTextBox.TabIndex = 0;
            this._urlTextBox.Text = "http://";
            // 
            // _linkTextLabel
            // 
            this._linkTextLabel.AutoSize = true;
            this._linkTextLabel.Location = new Point(12, 41);
            this._linkTextLabel.Text = "Text:";
            // 
            // _linkTextTextBox
            // 
            this._linkTextTextBox.Location = new Point(80, 38);
            this._linkTextTextBox.Size = new Size(260, 20);
            this._linkTextTextBox.TabIndex = 1;
            // 
            // _okButton
            // 
            this._okButton.DialogResult = DialogResult.OK;
            this._okButton.Location = new Point(184, 70);
            this._okButton.Size = new Size(75, 23);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "OK";
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = DialogResult.Cancel;
            this._cancelButton.Location = new Point(265, 70);
            this._cancelButton.Size = new Size(75, 23);
            this._cancelButton.TabIndex = 3;
            this._cancelButton.Text = "Cancel";
            // 
            // BindableHtmlEditorLinkForm
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new Size(352, 105);
            this.Controls.Add(this._urlLabel);
            this.Controls.Add(this._urlTextBox);
            this.Controls.Add(this._linkTextLabel);
            this.Controls.Add(this._linkTextTextBox);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Create Link";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
