// Stand-in: a plain stand-in for the browser engine's WinForms control and its document wrappers.
// Declared in namespace DalmeTia.KennelKeeper, they take the place of the System.Windows.Forms
// types of the same names for the project's code. A page loads at once into the in-memory
// document (HtmlDom.cs) and is not rendered: out of design mode its text shows read-only with its
// links clickable; in design mode a text box edits the body's markup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using mshtml;

namespace DalmeTia.KennelKeeper
{
    /// <summary>
    /// The browser control.
    /// </summary>
    public class WebBrowser : Control
    {
        private HTMLDocumentClass _domDocument;
        private HtmlDocument _document;
        private Uri _url;
        private WebBrowserReadyState _readyState = WebBrowserReadyState.Uninitialized;
        private TextBox _editor;
        private bool _refreshingEditor;
        private PlainView _view;

        public WebBrowser()
        {
            AllowNavigation = true;
            WebBrowserShortcutsEnabled = true;
        }

        public event WebBrowserNavigatingEventHandler Navigating;

        public bool AllowNavigation { get; set; }
        /// <summary>
        /// These three are only stored and nothing here reads them, while the WinForms control
        /// applies them to drag-and-drop onto the page, its context menu and script error dialogs.
        /// Here AllowWebBrowserDrop and IsWebBrowserContextMenuEnabled start false, while the
        /// WinForms control starts both as true.
        /// </summary>
        public bool AllowWebBrowserDrop { get; set; }
        public bool IsWebBrowserContextMenuEnabled { get; set; }
        public bool ScriptErrorsSuppressed { get; set; }
        public bool WebBrowserShortcutsEnabled { get; set; }

        /// <summary>
        /// No history is kept.
        /// </summary>
        public bool CanGoBack
        {
            get { return false; }
        }

        public HtmlDocument Document
        {
            get { return _document; }
        }

        public WebBrowserReadyState ReadyState
        {
            get { return _readyState; }
        }

        public Uri Url
        {
            get { return _url; }
            // Setting null throws NullReferenceException here, because OriginalString is read on
            // it, while the WinForms control treats a null Url as about:blank.
            set { Navigate(value.OriginalString); }
        }

        /// <summary>
        /// Raises Navigating and, unless cancelled, loads the page: a file path or file URL, or
        /// an empty page for anything else (about:blank).
        /// </summary>
        public void Navigate(string urlString)
        {
            Uri url;
            if (Uri.TryCreate(urlString, UriKind.Absolute, out url) && Navigating != null)
            {
                WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(url, string.Empty);
                Navigating(this, e);
                if (e.Cancel)
                {
                    return;
                }
            }
            string path = url != null && url.IsFile && urlString.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? url.LocalPath : urlString;
            // The page is read and parsed on the calling thread before Navigate returns. The
            // WinForms control navigates asynchronously, passes through the Loading ready state
            // and raises DocumentCompleted later, so ReadyState here goes straight to Complete.
            _domDocument = new HTMLDocumentClass(this, path, File.Exists(path) ? File.ReadAllText(path) : string.Empty);
            _document = new HtmlDocument(_domDocument);
            _url = url;
            _readyState = WebBrowserReadyState.Complete;
            OnDesignModeChanged();
        }

        /// <summary>
        /// Pages load at once, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
        }

        internal TextBox Editor
        {
            get { return _editor; }
        }

        /// <summary>
        /// A clicked link navigates, when navigation is allowed; fragments stay on the page.
        /// </summary>
        internal void FollowLink(string href)
        {
            if (AllowNavigation && !string.IsNullOrEmpty(href) && !href.StartsWith("#"))
            {
                Navigate(_domDocument.ResolvePath(href));
            }
        }

        /// <summary>
        /// Shows the text box over the page while the document is in design mode.
        /// </summary>
        internal void OnDesignModeChanged()
        {
            bool designMode = string.Equals(_domDocument.designMode, "On", StringComparison.OrdinalIgnoreCase);
            if (designMode && _editor == null)
            {
                _editor = new TextBox();
                _editor.Multiline = true;
                _editor.AcceptsReturn = true;
                _editor.ScrollBars = ScrollBars.Vertical;
                _editor.Dock = DockStyle.Fill;
                _editor.TextChanged += new EventHandler(_editor_TextChanged);
                _editor.PreviewKeyDown += new PreviewKeyDownEventHandler(_editor_PreviewKeyDown);
                _editor.KeyDown += new KeyEventHandler(_editor_KeyDown);
                Controls.Add(_editor);
                OnDocumentChanged();
            }
            else if (!designMode && _editor != null)
            {
                Controls.Remove(_editor);
                _editor.Dispose();
                _editor = null;
            }
            if (designMode == (_view != null))
            {
                if (designMode)
                {
                    Controls.Remove(_view);
                    _view.Dispose();
                    _view = null;
                }
                else
                {
                    _view = new PlainView(this);
                    Controls.Add(_view);
                }
            }
            OnDocumentChanged();
        }

        internal void OnDocumentChanged()
        {
            if (_view != null)
            {
                ShowPlainText();
            }
            if (_editor != null && _editor.Text != _domDocument.body.innerHTML)
            {
                _refreshingEditor = true;
                _editor.Text = _domDocument.body.innerHTML;
                _refreshingEditor = false;
            }
        }

        /// <summary>
        /// The body's text, a line a block and white space collapsed, with each link a clickable
        /// area.
        /// </summary>
        private void ShowPlainText()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            List<LinkArea> areas = new List<LinkArea>();
            List<string> hrefs = new List<string>();
            AppendPlainText(((HTMLGenericElementClass)_domDocument.body).Node, text, areas, hrefs);
            _view.Show(text.ToString().TrimEnd(), areas, hrefs);
        }

        private static void AppendPlainText(HtmlAgilityPack.HtmlNode node, System.Text.StringBuilder text, List<LinkArea> areas, List<string> hrefs)
        {
            foreach (HtmlAgilityPack.HtmlNode child in node.ChildNodes)
            {
                if (child.NodeType == HtmlAgilityPack.HtmlNodeType.Text)
                {
                    foreach (char c in HtmlAgilityPack.HtmlEntity.DeEntitize(child.InnerText))
                    {
                        if (!char.IsWhiteSpace(c))
                        {
                            text.Append(c);
                        }
                        else if (text.Length > 0 && text[text.Length - 1] != ' ' && text[text.Length - 1] != '\n')
                        {
                            text.Append(' ');
                        }
                    }
                }
                else if (child.NodeType == HtmlAgilityPack.HtmlNodeType.Element && child.Name != "script" && child.Name != "style")
                {
                    bool block = System.Array.IndexOf(new string[] { "br", "p", "div", "li", "ul", "h1", "h2", "h3", "h4", "tr" }, child.Name) >= 0;
                    if (block)
                    {
                        AppendLineBreak(text);
                    }
                    int start = text.Length;
                    AppendPlainText(child, text, areas, hrefs);
                    string href = child.Name == "a" ? child.GetAttributeValue("href", null) : null;
                    int end = text.Length;
                    while (start < end && text[start] == ' ')
                    {
                        start++;
                    }
                    while (end > start && text[end - 1] == ' ')
                    {
                        end--;
                    }
                    if (href != null && end > start)
                    {
                        areas.Add(new LinkArea(start, end - start));
                        hrefs.Add(href);
                    }
                    if (block)
                    {
                        AppendLineBreak(text);
                    }
                }
            }
        }

        private static void AppendLineBreak(System.Text.StringBuilder text)
        {
            while (text.Length > 0 && text[text.Length - 1] == ' ')
            {
                text.Length--;
            }
            if (text.Length > 0 && text[text.Length - 1] != '\n')
            {
                text.Append('\n');
            }
        }

        internal void SelectInEditor(int start, int length)
        {
            if (_editor != null)
            {
                _editor.Select(start, length);
            }
        }

        internal void FocusDocument()
        {
            if (_editor != null)
            {
                _editor.Focus();
            }
            else
            {
                Focus();
            }
        }

        private void _editor_TextChanged(object sender, EventArgs e)
        {
            if (!_refreshingEditor)
            {
                _domDocument.body.innerHTML = _editor.Text;
            }
        }

        private void _editor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnPreviewKeyDown(e);
        }

        /// <summary>
        /// With shortcuts off, Delete is left to the host, which runs it as an editing command.
        /// </summary>
        private void _editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !WebBrowserShortcutsEnabled)
            {
                e.SuppressKeyPress = true;
            }
        }
    }

    /// <summary>
    /// The page's text drawn plainly, a line a block; links are blue and a click follows them.
    /// </summary>
    internal sealed class PlainView : Panel
    {
        private readonly WebBrowser _browser;
        private readonly List<List<KeyValuePair<string, string>>> _lines = new List<List<KeyValuePair<string, string>>>();
        private readonly List<KeyValuePair<System.Drawing.RectangleF, string>> _links = new List<KeyValuePair<System.Drawing.RectangleF, string>>();
        private readonly System.Drawing.StringFormat _format = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);

        internal PlainView(WebBrowser browser)
        {
            _browser = browser;
            _format.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
            Dock = DockStyle.Fill;
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Cuts the text into lines of runs, each run plain (null) or a link's href.
        /// </summary>
        internal void Show(string text, List<LinkArea> areas, List<string> hrefs)
        {
            _lines.Clear();
            int lineStart = 0;
            foreach (string line in text.Split('\n'))
            {
                List<KeyValuePair<string, string>> runs = new List<KeyValuePair<string, string>>();
                int pos = lineStart;
                int lineEnd = lineStart + line.Length;
                for (int i = 0; i < areas.Count; i++)
                {
                    int start = Math.Max(areas[i].Start, pos);
                    int end = Math.Min(areas[i].Start + areas[i].Length, lineEnd);
                    if (start < end)
                    {
                        runs.Add(new KeyValuePair<string, string>(text.Substring(pos, start - pos), null));
                        runs.Add(new KeyValuePair<string, string>(text.Substring(start, end - start), hrefs[i]));
                        pos = end;
                    }
                }
                runs.Add(new KeyValuePair<string, string>(text.Substring(pos, lineEnd - pos), null));
                _lines.Add(runs);
                lineStart = lineEnd + 1;
            }
            AutoScrollMinSize = new System.Drawing.Size(0, (_lines.Count + 1) * Font.Height);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _links.Clear();
            float y = AutoScrollPosition.Y + 2;
            using (System.Drawing.Font linkFont = new System.Drawing.Font(Font, System.Drawing.FontStyle.Underline))
            {
                foreach (List<KeyValuePair<string, string>> line in _lines)
                {
                    float x = AutoScrollPosition.X + 2;
                    foreach (KeyValuePair<string, string> run in line)
                    {
                        System.Drawing.Font font = run.Value == null ? Font : linkFont;
                        System.Drawing.SizeF size = e.Graphics.MeasureString(run.Key, font, System.Drawing.PointF.Empty, _format);
                        e.Graphics.DrawString(run.Key, font, run.Value == null ? System.Drawing.SystemBrushes.WindowText : System.Drawing.Brushes.Blue, x, y, _format);
                        if (run.Value != null)
                        {
                            _links.Add(new KeyValuePair<System.Drawing.RectangleF, string>(new System.Drawing.RectangleF(x, y, size.Width, Font.Height), run.Value));
                        }
                        x += size.Width;
                    }
                    y += Font.Height;
                }
            }
        }

        private string LinkAt(System.Drawing.Point point)
        {
            foreach (KeyValuePair<System.Drawing.RectangleF, string> link in _links)
            {
                if (link.Key.Contains(point))
                {
                    return link.Value;
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = LinkAt(e.Location) == null ? Cursors.Default : Cursors.Hand;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            string href = LinkAt(e.Location);
            if (href != null)
            {
                _browser.FollowLink(href);
            }
        }
    }

    /// <summary>
    /// The loaded page. Scripts do not run.
    /// </summary>
    public sealed class HtmlDocument
    {
        private readonly HTMLDocumentClass _domDocument;

        internal HtmlDocument(HTMLDocumentClass domDocument)
        {
            _domDocument = domDocument;
        }

        public object DomDocument
        {
            get { return _domDocument; }
        }

        public HtmlElement GetElementById(string id)
        {
            HTMLGenericElementClass element = _domDocument.GetElementById(id);
            return element == null ? null : new HtmlElement(element);
        }

        public HtmlElement CreateElement(string elementTag)
        {
            return new HtmlElement(_domDocument.CreateElement(elementTag));
        }

        public object InvokeScript(string scriptName)
        {
            // Always null here, while the WinForms document runs the named script function in the
            // page and returns its result.
            return null;
        }

        public object InvokeScript(string scriptName, object[] args)
        {
            // Here the arguments are ignored as well and the result is null.
            return null;
        }
    }

    /// <summary>
    /// An element of the loaded page.
    /// </summary>
    public sealed class HtmlElement
    {
        private readonly HTMLGenericElementClass _domElement;

        internal HtmlElement(HTMLGenericElementClass domElement)
        {
            _domElement = domElement;
        }

        public string InnerHtml
        {
            get { return _domElement.innerHTML; }
            set { _domElement.innerHTML = value; }
        }

        public string InnerText
        {
            get { return _domElement.innerText; }
            set { _domElement.innerText = value; }
        }

        public string Id
        {
            get { return _domElement.id; }
            set { _domElement.id = value; }
        }

        public string Style
        {
            get { return _domElement.GetAttribute("style"); }
            set { _domElement.SetAttribute("style", value); }
        }

        public HtmlDocument Document
        {
            get { return new HtmlDocument(_domElement.Document); }
        }

        public object DomElement
        {
            get { return _domElement; }
        }

        public HtmlElementCollection Children
        {
            get
            {
                List<HtmlElement> children = new List<HtmlElement>();
                foreach (HtmlAgilityPack.HtmlNode node in _domElement.Node.ChildNodes)
                {
                    if (node.NodeType == HtmlAgilityPack.HtmlNodeType.Element)
                    {
                        children.Add(new HtmlElement(_domElement.Document.Wrap(node)));
                    }
                }
                return new HtmlElementCollection(children);
            }
        }

        public void SetAttribute(string attributeName, string value)
        {
            _domElement.SetAttribute(attributeName, value);
        }

        public HtmlElement AppendChild(HtmlElement newElement)
        {
            return InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, newElement);
        }

        public HtmlElement InsertAdjacentElement(HtmlElementInsertionOrientation orient, HtmlElement newElement)
        {
            _domElement.InsertAdjacent(orient.ToString(), newElement._domElement);
            return newElement;
        }
    }

    /// <summary>
    /// Elements by position; an index out of range throws ArgumentOutOfRangeException.
    /// </summary>
    public sealed class HtmlElementCollection : IEnumerable
    {
        private readonly List<HtmlElement> _elements;

        internal HtmlElementCollection(List<HtmlElement> elements)
        {
            _elements = elements;
        }

        public int Count
        {
            get { return _elements.Count; }
        }

        public HtmlElement this[int index]
        {
            get { return _elements[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
    }
}
