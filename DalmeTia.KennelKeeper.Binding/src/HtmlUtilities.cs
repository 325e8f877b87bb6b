using System;
using System.Collections.Generic;
using mshtml;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding
{
    public static class HtmlUtilities
    {
        // Sometimes the browser doesn't actually load until after this call returns.
        // If this is the case, we need to yield the processor to let the browser load,
        // otherwise the operation below will fail.  We allow the caller to invoke their
        // own code that will run after the initial navigate but before
        // the browser is ready.

        internal static event EventHandler WaitingForBrowserToBeReady;
        internal static event EventHandler BrowserReady;
        
        /// <summary>
        /// Returns originalHtml unchanged when the bookmark cannot be restored in the loaded
        /// markup.
        /// </summary>
        public static string ReplaceHtml(string originalHtml, string selectionBookmark, string replacementHtml)
        {
            WebBrowser browser = new WebBrowser();
            browser.Navigate("about:blank");
            WaitForBrowserToBeReady(browser);
            // The document is taken once the blank page has loaded, so editing mode is switched on
            // in the page that is then edited.
            IHTMLDocument2 doc = (IHTMLDocument2)browser.Document.DomDocument;
            doc.designMode = "On";
            doc.body.innerHTML = originalHtml;
            // The range comes from the current selection and is only useful once moveToBookmark
            // repositions it.
            IHTMLTxtRange range = (IHTMLTxtRange)doc.selection.createRange();
            if (!range.moveToBookmark(selectionBookmark))
            {
                return originalHtml;
            }
            range.pasteHTML(replacementHtml);

            return doc.body.innerHTML;
        }

        public static void WaitForBrowserToBeReady(WebBrowser webBrowser)
        {
            if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                return;
            }

            // Raised with a null sender because the event is static.
            if (WaitingForBrowserToBeReady != null)
            {
                WaitingForBrowserToBeReady(null, EventArgs.Empty);
            }

            // prevent the user from doing anything else
            List<Form> enabledForms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                if (form.Enabled)
                {
                    form.Enabled = false;
                    enabledForms.Add(form);
                }
            }

            while (webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }

            // re-enable the forms
            foreach (Form form in enabledForms)
            {
                form.Enabled = true;
            }

            if (BrowserReady != null)
            {
                BrowserReady(null, EventArgs.Empty);
            }
        }
    }
}
