/*
 * Tests the HTML editor and the HTML helpers. The first test shows a BindableHtmlEditor on a real
 * Form, finds its inner TextBox and types into it by giving it X input focus and using SendKeys.
 * It checks that typing, the bold button and changes to the bound field flow both ways, and that a
 * selection bookmark drives HtmlUtilities.ReplaceHtml. The second test loads a temporary HTML file
 * into a WebBrowser and waits for it to be ready. It wraps the DOM in HTMLDoc, reads and writes
 * input, image, form and paragraph values, and checks the browser's live outer HTML.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.WebObjects.HTML;
using Xunit;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// The HTML editor, HtmlUtilities and the WebObjects wrappers over the browser-engine
    /// stand-in (under Xvfb).
    /// </summary>
    public class HtmlEditorTests
    {
        /// <summary>
        /// Exists only to reach GetHtmlSelection through a public method the test can call.
        /// </summary>
        private class SelectionEditor : BindableHtmlEditor
        {
            public HtmlSelection Selection()
            {
                return GetHtmlSelection();
            }
        }

        /// <summary>
        /// Depth-first search in Controls order that returns the first TextBox found, or null if
        /// there is none.
        /// </summary>
        private static TextBox FindTextBox(Control control)
        {
            foreach (Control child in control.Controls)
            {
                TextBox textBox = child as TextBox ?? FindTextBox(child);
                if (textBox != null)
                {
                    return textBox;
                }
            }
            return null;
        }

        [DllImport("libX11")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        /// <summary>
        /// Types into the box. Xvfb has no window manager to activate the form, so the X input
        /// focus is given to it directly; SendKeys sends to the active form.
        /// </summary>
        private static void TypeKeys(TextBox box, string keys)
        {
            // Reads the X display handle through reflection from the Windows.Forms X11 backend
            // type, because that field is not public.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            IntPtr display = (IntPtr)x11.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Gives the form's window the X input focus so that SendKeys, which sends to the
            // active form, reaches this box.
            XSetInputFocus(display, box.FindForm().Handle, 2, IntPtr.Zero);
            box.Focus();
            SendKeys.SendWait(keys);
            // DoEvents processes the queued key messages, so the box text and the bound field are
            // updated before the caller asserts.
            Application.DoEvents();
        }

        [Fact]
        public void Editor_ShowsFieldAndWritesTypingBoldAndLinksBack()
        {
            BindableField<string> html = new BindableField<string>("<P>Hi</P>");
            using (Form form = new Form())
            using (SelectionEditor editor = new SelectionEditor())
            {
                editor.Dock = DockStyle.Fill;
                form.Controls.Add(editor);
                form.Show();
                editor.Bind(new BindableHtmlEditorSettings(html));
                TextBox box = FindTextBox(editor);
                // Bind copies the field's current value into the inner TextBox.
                Assert.Equal("<P>Hi</P>", box.Text);

                box.Select(box.TextLength, 0);
                TypeKeys(box, " there");
                // Typed text reaches the bound field as plain characters, even after the closing
                // tag.
                Assert.Equal("<P>Hi</P> there", html.Value);

                // Index 3 of "<P>Hi</P>" is the H, so a length of 2 selects "Hi". The bold button
                // then wraps exactly that range in STRONG.
                box.Select(3, 2);
                ((ToolStrip)editor.Controls["toolStrip1"]).Items["boldToolStripButton"].PerformClick();
                Assert.Equal("<P><STRONG>Hi</STRONG></P> there", html.Value);

                // A change to the field shows in the editor; a bookmark of its selection
                // restores the range for ReplaceHtml, and one that does not fit leaves the HTML.
                html.Value = "<P>New</P>";
                Assert.Equal("<P>New</P>", box.Text);
                // In "<P>New</P>" the range starting at 3 with length 3 is "New", which the
                // selection's Text confirms.
                box.Select(3, 3);
                HtmlSelection selection = editor.Selection();
                Assert.Equal("New", selection.Text);
                Assert.Equal("<P><A href=\"x.html\">New</A></P>", HtmlUtilities.ReplaceHtml(html.Value, selection.Bookmark, "<A href=\"x.html\">New</A>"));
                // The bookmark's range does not fit the one-character string "a", so ReplaceHtml
                // returns the input unchanged.
                Assert.Equal("a", HtmlUtilities.ReplaceHtml("a", selection.Bookmark, "b"));
            }
        }

        [Fact]
        public void WebObjects_ReadAndSetElementsOfLoadedPage()
        {
            // A Guid file name keeps runs apart; the finally block deletes the file even when an
            // assertion fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".html");
            File.WriteAllText(path, "<html><head><title>Dogs</title></head><body><form name=\"f\">"
                + "<input id=\"dog\" name=\"dog\" value=\"Rex\"></form><p id=\"note\">old</p><img src=\"a.jpg\" width=\"10\"></body></html>");
            try
            {
                WebBrowser browser = new WebBrowser();
                browser.Navigate(path);
                // Navigate returns before loading ends, so the document is only read once the
                // browser reports it is ready.
                HtmlUtilities.WaitForBrowserToBeReady(browser);
                HTMLDoc doc = new HTMLDoc(browser.Document.DomDocument);

                Assert.Equal("Rex", doc.InputObjects["dog"].Value);
                Assert.Equal(10, doc.ImgObjects[0].Width);
                Assert.Equal("f", doc.Forms[0].Name);
                doc.InputObjects["dog"].Value = "Max";
                doc.ParagraphObjects["note"].Text = "a < b";
                // The DOM is serialized after the setters run, which proves they wrote into the
                // live page; "a < b" comes back escaped as &lt;.
                string page = ((mshtml.HTMLDocument)browser.Document.DomDocument).documentElement.outerHTML;
                Assert.Contains("value=\"Max\"", page);
                Assert.Contains("<p id=\"note\">a &lt; b</p>", page);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
