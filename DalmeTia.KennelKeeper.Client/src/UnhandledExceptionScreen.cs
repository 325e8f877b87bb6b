/*
 * Builds a fixed-size crash dialog as one column of rows: a read-only report box, an optional
 * description box, an e-mail box and a row holding Send and Don't Send buttons. The caller sets
 * ErrorReportText before showing it and, after ShowDialog returns, reads AdditionalInformation and
 * EmailAddress. Enter answers Yes and Escape answers No through AcceptButton and CancelButton.
 * AddLabel and AddTextBox each append one control together with its RowStyle, so rows and styles
 * stay paired in the order they are added.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// Shows the crash report and asks whether to send it; DialogResult.Yes means send, with the
    /// optional details and e-mail address typed here.
    /// </summary>
    public class UnhandledExceptionScreen : Form
    {
        /// <summary>
        /// Filled by the caller through ErrorReportText and read-only to the user.
        /// </summary>
        private TextBox _errorReportTextBox;
        private TextBox _additionalInformationTextBox;
        private TextBox _emailAddressTextBox;

        public UnhandledExceptionScreen()
        {
            Text = "Kennel Keeper";
            ClientSize = new Size(520, 460);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.ColumnCount = 1;
            // One full-width column, so every control added below lands in its own row, in order.
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            AddLabel(layout, "Kennel Keeper has encountered a problem and must close. You can send the report below to help solve it.");
            // The two multiline boxes split the height left by the auto-sized rows 60 to 40
            // between them.
            _errorReportTextBox = AddTextBox(layout, true, 60F);
            _errorReportTextBox.ReadOnly = true;
            AddLabel(layout, "What were you doing when the problem happened? (optional)");
            _additionalInformationTextBox = AddTextBox(layout, true, 40F);
            AddLabel(layout, "Your e-mail address (optional):");
            // The single-line box gets an AutoSize row, so the 0 percent is never used.
            _emailAddressTextBox = AddTextBox(layout, false, 0F);

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            // RightToLeft puts the first added button, Don't Send, at the right edge with Send to
            // its left.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Dock = DockStyle.Fill;
            buttonPanel.AutoSize = true;
            Button dontSendButton = new Button();
            dontSendButton.Text = "Don't Send";
            dontSendButton.AutoSize = true;
            // These DialogResult values close the modal form and become what ShowDialog returns,
            // with no click handlers needed.
            dontSendButton.DialogResult = DialogResult.No;
            Button sendButton = new Button();
            sendButton.Text = "Send Error Report";
            sendButton.AutoSize = true;
            sendButton.DialogResult = DialogResult.Yes;
            buttonPanel.Controls.Add(dontSendButton);
            buttonPanel.Controls.Add(sendButton);
            // The button row's style is added here by hand because this row does not go through
            // AddLabel or AddTextBox.
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(buttonPanel);

            Controls.Add(layout);
            AcceptButton = sendButton;
            CancelButton = dontSendButton;
        }

        /// <summary>
        /// Write-only: the form never reads the report back.
        /// </summary>
        public string ErrorReportText
        {
            set { _errorReportTextBox.Text = value; }
        }

        public string AdditionalInformation
        {
            get { return _additionalInformationTextBox.Text; }
        }

        public string EmailAddress
        {
            get { return _emailAddressTextBox.Text; }
        }

        private static void AddLabel(TableLayoutPanel layout, string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // Height 0 leaves the height unbounded, while the 500 px width cap makes long text
            // wrap inside the 504 px left by the 520 px client area and its 8 px padding.
            label.MaximumSize = new Size(500, 0);
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(label);
        }

        /// <summary>
        /// Multiline boxes get a Percent row of heightPercent and a vertical scroll bar;
        /// single-line boxes get an AutoSize row and ignore heightPercent.
        /// </summary>
        private static TextBox AddTextBox(TableLayoutPanel layout, bool multiline, float heightPercent)
        {
            TextBox textBox = new TextBox();
            textBox.Dock = DockStyle.Fill;
            textBox.Multiline = multiline;
            if (multiline)
            {
                textBox.ScrollBars = ScrollBars.Vertical;
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, heightPercent));
            }
            else
            {
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            // Added without a cell position, the box goes into the next free row, which matches
            // the style just added.
            layout.Controls.Add(textBox);
            return textBox;
        }
    }
}
