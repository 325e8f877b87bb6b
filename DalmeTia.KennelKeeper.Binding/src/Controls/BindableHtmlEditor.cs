/*
 * Turns a WebBrowser showing a blank page into an editable HTML surface, with a toolbar for bold,
 * italic, underline and links, and keeps the page body in step with the Html field of a bound
 * BindableHtmlEditorSettings. Sync runs both ways: Bind subscribes to Html.ValueChanged so
 * SetSettings pushes the bound value into the body, and browser edits reach the COM sink
 * ChangeMonitor, whose event makes _changeMonitor_ChangeOccurred copy the body back into the
 * settings. The shared _ignoreNextWebBrowserChange flag drops the one change notification caused
 * by a programmatic write. Focus is remembered and restored around HtmlUtilities' wait-for-ready
 * events, and derived classes can add toolbar items through two virtual methods called from the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using mshtml;
using System.Runtime.InteropServices;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Contains an HTML editor
    /// </summary>
    public class BindableHtmlEditor : UserControl
    {
        /// <summary>
        /// Exposed to COM because MSHTML calls Notify on this sink each time the change log records
        /// an edit.
        /// </summary>
        [ComVisible(true)]
        private class ChangeMonitor : IHTMLChangeSink
        {
            #region IHTMLChangeSink Members

            /// <summary>
            /// Starts with an empty delegate so Notify can raise the event with no null check, even
            /// before anything subscribes.
            /// </summary>
            public event EventHandler ChangeOccurred = delegate { };
            public void Notify()
            {
                ChangeOccurred(this, EventArgs.Empty);
            }

            #endregion
        }

        /// <summary>
        /// Captured once in InitializeWebBrowser; all toolbar commands, selection reads and body
        /// syncing go through this document.
        /// </summary>
        private IHTMLDocument2 _htmlDocument2;
        /// <summary>
        /// Filled by CreateChangeLog and released in CustomDispose.
        /// </summary>
        private IHTMLChangeLog _changeLog;
        private ChangeMonitor _changeMonitor;
        private System.ComponentModel.IContainer components;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Null means unbound; SetSettings then clears the body instead of copying a value.
        /// </summary>
        BindableHtmlEditorSettings _settings;
        private ToolStripButton boldToolStripButton;
        private ToolStripButton italicsToolStripButton;
        private ToolStripButton underlineToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton linkToolStripButton;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStrip toolStrip1;
        /// <summary>
        /// Set by the waiting handler and read and cleared by the ready handler.
        /// </summary>
        bool _hadFocusWhenDisabled;

        #region Construction
        /// <summary>
        /// Disposes the HTML editor, clearing bindings and events.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Runs whatever the value of disposing, before the designer components and the base
            // control are torn down.
            CustomDispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(BindableHtmlEditor )));
            this.toolStrip1 = (new ToolStrip());
            this.boldToolStripButton = (new ToolStripButton());
            this.italicsToolStripButton = (new ToolStripButton());
            this.underlineToolStripButton = (new ToolStripButton());
            this.toolStripSeparator1 = (new ToolStripSeparator());
            this.linkToolStripButton = (new ToolStripDropDownButton());
            this.manualToolStripMenuItem = (new ToolStripMenuItem());
            this.webBrowser1 = (new WebBrowser());
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange (new ToolStripItem[] {
            this.boldToolStripButton,
            this.italicsToolStripButton,
            this.underlineToolStripButton,
            this.toolStripSeparator1,
            this.linkToolStripButton});
            this.toolStrip1.Location = (new System.Drawing.Point(0, 0));
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = (new System.Drawing.Size(402, 25));
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // boldToolStripButton
            // 
            this.boldToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.boldToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("boldToolStripButton.Image")));
            this.boldToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boldToolStripButton.Name = "boldToolStripButton";
            this.boldToolStripButton.Size = (new System.Drawing.Size(23, 22));
            this.boldToolStripButton.Text = "Bold";
            this.boldToolStripButton.Click += new System.EventHandler (this.boldToolStripButton_Click);
            // 
            // italicsToolStripButton
            // 
            this.italicsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.italicsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("italicsToolStripButton.Image")));
            this.italicsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicsToolStripButton.Name = "italicsToolStripButton";
            this.italicsToolStripButton.Size = (new System.Drawing.Size(23, 22));
            this.italicsToolStripButton.Text = "Italic";
            this.italicsToolStripButton.Click += new System.EventHandler (this.italicsToolStripButton_Click);
            // 
            // underlineToolStripButton
            // 
            this.underlineToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.underlineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("underlineToolStripButton.Image")));
            this.underlineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.underlineToolStripButton.Name = "underlineToolStripButton";
            this.underlineToolStripButton.Size = (new System.Drawing.Size(23, 22));
            this.underlineToolStripButton.Text = "Underline";
            this.underlineToolStripButton.Click += new System.EventHandler (this.underlineToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = (new System.Drawing.Size(6, 25));
            // 
            // linkToolStripButton
            // 
            this.linkToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.linkToolStripButton.DropDownItems.AddRange (new ToolStripItem[] {
            this.manualToolStripMenuItem});
            this.linkToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("linkToolStripButton.Image")));
            this.linkToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.linkToolStripButton.Name = "linkToolStripButton";
            this.linkToolStripButton.Size = (new System.Drawing.Size(29, 22));
            this.linkToolStripButton.Text = "Create Link";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = (new System.Drawing.Size(114, 22));
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler (this.manualToolStripMenuItem_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowNavigation = false;
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = (new System.Drawing.Point(0, 25));
            this.webBrowser1.MinimumSize = (new System.Drawing.Size(20, 20));
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = (new System.Drawing.Size(402, 188));
            this.webBrowser1.TabIndex = 2;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.PreviewKeyDown += new PreviewKeyDownEventHandler (this.webBrowser1_PreviewKeyDown);
            // 
            // BindableHtmlEditor
            // 
            this.AutoScaleDimensions = (new System.Drawing.SizeF(6F, 13F));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add (this.webBrowser1);
            this.Controls.Add (this.toolStrip1);
            this.Name = "BindableHtmlEditor";
            this.Size = (new System.Drawing.Size(402, 213));
            this.toolStrip1.ResumeLayout (false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout (false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Constructs an HTML editor.
        /// </summary>
        public BindableHtmlEditor()
        {
            // InitializeWebBrowser needs webBrowser1, which InitializeComponent creates.
            InitializeComponent();
            InitializeWebBrowser();
            foreach (ToolStripItem toolStripItem in GetAdditionalLinkToolStripItems())
            {
                // Inserting at Count - 1 keeps Manual last: with only Manual present the first
                // extra item goes to index 0, and the second goes to index 1 (count 2 minus 1), so
                // the extra items keep their list order ahead of Manual.
                linkToolStripButton.DropDownItems.Insert(linkToolStripButton.DropDownItems.Count - 1, toolStripItem);
            }
            foreach (ToolStripItem toolStripItem in GetAdditionalTopLevelToolStripItems())
            {
                toolStrip1.Items.Add(toolStripItem);
            }
            // These events are reached through the type name, so they outlive this control; the
            // Disposed handler removes both subscriptions so the events stop holding the editor.
            HtmlUtilities.WaitingForBrowserToBeReady += new EventHandler(HtmlUtilities_WaitingForBrowserToBeReady);
            HtmlUtilities.BrowserReady += new EventHandler(HtmlUtilities_BrowserReady);
            this.Disposed += new EventHandler(BindableHtmlEditor_Disposed);
        }

        void BindableHtmlEditor_Disposed(object sender, EventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // one added in the constructor.
            HtmlUtilities.WaitingForBrowserToBeReady -= new EventHandler(HtmlUtilities_WaitingForBrowserToBeReady);
            HtmlUtilities.BrowserReady -= new EventHandler(HtmlUtilities_BrowserReady);
            this.Disposed -= new EventHandler(BindableHtmlEditor_Disposed);
        }

        void HtmlUtilities_WaitingForBrowserToBeReady(object sender, EventArgs e)
        {
            // Records whether the document had focus when HtmlUtilities starts waiting, so
            // BrowserReady can give it back.
            IHTMLDocument4 htmlDocument4 = webBrowser1.Document.DomDocument as IHTMLDocument4;
            if (htmlDocument4 != null)
            {
                _hadFocusWhenDisabled = htmlDocument4.hasFocus();
            }
        }

        void HtmlUtilities_BrowserReady(object sender, EventArgs e)
        {
            // Focus is restored only if it was held, and the flag is cleared so a later ready
            // event with no wait before it does nothing.
            if (_hadFocusWhenDisabled)
            {
                IHTMLDocument4 htmlDocument4 = webBrowser1.Document.DomDocument as IHTMLDocument4;
                if (htmlDocument4 != null)
                {
                    htmlDocument4.focus();
                }
                _hadFocusWhenDisabled = false;
            }
        }
        #endregion

        #region Methods and event handling
        /// <summary>
        /// Binds the HTML editor to a given set of settings.
        /// </summary>
        /// <param name="settings"></param>
        public void Bind(BindableHtmlEditorSettings settings)
        {
            // Must run before _settings is replaced so the old settings object stops pushing
            // changes into this editor.
            Unsubscribe();
            _settings = settings;
            // Pushes the new value before subscribing, so the initial copy does not also arrive
            // through the event.
            SetSettings();
            Subscribe();
        }

        /// <summary>
        /// Allows derived classes to add additonal HTML link options.
        /// </summary>
        /// <returns></returns>
        protected virtual List<ToolStripItem> GetAdditionalLinkToolStripItems()
        {
            return new List<ToolStripItem>();
        }

        /// <summary>
        /// Allows derived classes to add additional HTML buttons.
        /// </summary>
        /// <returns></returns>
        protected virtual List<ToolStripItem> GetAdditionalTopLevelToolStripItems()
        {
            return new List<ToolStripItem>();
        }

        /// <summary>
        /// Configures web browser to allow content editing.
        /// </summary>
        private void InitializeWebBrowser()
        {
            // A blank page gives an empty document that can be switched into design mode.
            webBrowser1.Navigate ("about:blank");
            _htmlDocument2 = (IHTMLDocument2) (webBrowser1.Document.DomDocument);
            // Design mode makes the whole document editable by the user.
            _htmlDocument2.designMode = "On";
            _changeMonitor = new ChangeMonitor ();
            IMarkupContainer2 markupContainer2 = (IMarkupContainer2) _htmlDocument2;
            // Registers _changeMonitor as the sink, so edits to the markup call its Notify.
            markupContainer2.CreateChangeLog (_changeMonitor, out _changeLog, 1, 1);
            _changeMonitor.ChangeOccurred += new EventHandler(_changeMonitor_ChangeOccurred);
        }

        /// <summary>
        /// Synchronizes HTML after change to settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _settings_ValueChanged (object sender, EventArgs e)
        {
            SetSettings();
        }

        /// <summary>
        /// Sets the HTML editor to reflect the bound values and dependent properties.
        /// </summary>
        private void SetSettings()
        {
            // With no binding, the body is emptied only when the browser has finished loading;
            // otherwise its content is left as it is.
            if (_settings == null)
            {
                // make sure browser is ready and if so clear content
                if (webBrowser1.ReadyState == WebBrowserReadyState.Complete)
                {
                    _htmlDocument2.body.innerHTML = string.Empty;
                }
            }
            else
            {
                // allow for multi-threaded
                if (InvokeRequired)
                {
                    // Re-runs on the UI thread and returns, so the document is never touched from
                    // the calling thread.
                    Invoke(new MethodInvoker(SetSettings));
                    return;
                }
                // ReadyState is checked again afterwards, so nothing is written if the browser is
                // still not complete.
                HtmlUtilities.WaitForBrowserToBeReady(webBrowser1);
                if (webBrowser1.ReadyState == WebBrowserReadyState.Complete)
                {
                // guard against the situation where we are setting HTML because the HTML in the
                // settings changed; don't create the situation where we change the HTML in the settings
                // because we are setting the HTML because the HTML in the settings changed
                    if (_htmlDocument2.body.innerHTML != _settings.Html.Value)
                    {
                        // The next change notification resets this flag.
                        _ignoreNextWebBrowserChange = true; // coming from the settings control as opposed to the user typing
                        _htmlDocument2.body.innerHTML = _settings.Html.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes to the binding properties.
        /// </summary>
        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Html.ValueChanged += new EventHandler<EventArgs>(_settings_ValueChanged);
            }
        }

        /// <summary>
        /// Unsubscribes from the binding properties.
        /// </summary>
        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Html.ValueChanged -= new EventHandler<EventArgs>(_settings_ValueChanged);
            }
        }

        private bool _disposed;
        bool _ignoreNextWebBrowserChange;
        /// <summary>
        /// Syncs the settings whenever there is a change in the web browser.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _changeMonitor_ChangeOccurred(object sender, EventArgs e)
        {
            // After disposal, edits are no longer copied back, but the flag below is still reset.
            if (!_disposed)
            {
                if (_settings != null)
                {
                    if (!_ignoreNextWebBrowserChange)
                    {
                        if (_htmlDocument2.body.innerHTML != null)
                        {
                            // Setting Value leads back to SetSettings if it raises ValueChanged;
                            // there the body already equals the value, so nothing is written and
                            // the loop stops.
                            _settings.Html.Value = _htmlDocument2.body.innerHTML;
                        }
                    }
                }
            }
            // Reset on every notification, so only one change after a programmatic write is
            // skipped.
            _ignoreNextWebBrowserChange = false;
        }

        private void boldToolStripButton_Click(object sender, EventArgs e)
        {
            // Applies to the current selection in the editable document; Italic and Underline
            // below work the same way.
            _htmlDocument2.execCommand("Bold", false, null);
        }

        private void italicsToolStripButton_Click(object sender, EventArgs e)
        {
            _htmlDocument2.execCommand("Italic", false, null);
        }

        private void underlineToolStripButton_Click(object sender, EventArgs e)
        {
            _htmlDocument2.execCommand("Underline", false, null);
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected plain text fills in the link form's text.
            IHTMLTxtRange htmlTxtRange = (IHTMLTxtRange)_htmlDocument2.selection.createRange();
            using (BindableHtmlEditorLinkForm bindableHtmlEditorLinkForm = new BindableHtmlEditorLinkForm(htmlTxtRange.text))
            {
                if (bindableHtmlEditorLinkForm.ShowDialog() == DialogResult.OK)
                {
                    // Replaces the selected range with an anchor built from the form's Url and
                    // LinkText.
                    htmlTxtRange.pasteHTML("<A href=\"" + bindableHtmlEditorLinkForm.Url + "\">" + bindableHtmlEditorLinkForm.LinkText + "</A>");
                }
            }
        }

        private void CustomDispose()
        {
            // Drops this wrapper's reference to the COM change log.
            if (Marshal.IsComObject(_changeLog)) Marshal.ReleaseComObject(_changeLog);
            Unsubscribe();
            // Makes any later change notification a no-op for the settings.
            _disposed = true;
        }

        /// <summary>
        /// Retrieves the HTML text of the selection
        /// </summary>
        /// <returns></returns>
        protected string GetSelection()
        {
            // htmlText includes the selection's markup, not only its plain text.
            IHTMLTxtRange htmlTxtRange = (IHTMLTxtRange)_htmlDocument2.selection.createRange();
            return htmlTxtRange.htmlText;
        }

        /// <summary>
        /// Retrieves details of the selection.
        /// </summary>
        /// <returns></returns>
        protected HtmlSelection GetHtmlSelection()
        {
            IHTMLTxtRange htmlTxtRange = (IHTMLTxtRange)_htmlDocument2.selection.createRange();
            // Pairs the range's bookmark string, which records its position, with its plain text.
            return new HtmlSelection(htmlTxtRange.getBookmark(), htmlTxtRange.text);
        }
        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete is carried out by the document's Delete command on the current selection.
            if (e.KeyCode == Keys.Delete)
            {
                _htmlDocument2.execCommand("Delete", false, null);
            }
        }
        #endregion
    }
}
