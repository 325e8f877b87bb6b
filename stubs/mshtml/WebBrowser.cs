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
        private FlowLayoutPanel _view;

        public WebBrowser()
        {
            AllowNavigation = true;
            WebBrowserShortcutsEnabled = true;
        }

        public event WebBrowserNavigatingEventHandler Navigating;

        public bool AllowNavigation { get; set; }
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
                    _view = new FlowLayoutPanel();
                    _view.Dock = DockStyle.Fill;
                    _view.AutoScroll = true;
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
        /// The body's text, a line a block, with each link a clickable area. A line goes into one
        /// link label per ten links, as a link label takes at most 32 pieces of text and links.
        /// </summary>
        private void ShowPlainText()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            List<LinkArea> areas = new List<LinkArea>();
            List<string> hrefs = new List<string>();
            _view.SuspendLayout();
            while (_view.Controls.Count > 0)
            {
                _view.Controls[0].Dispose();
            }
            foreach (HtmlAgilityPack.HtmlNode node in ((HTMLGenericElementClass)_domDocument.body).Node.Descendants())
            {
                if (node.NodeType == HtmlAgilityPack.HtmlNodeType.Text && node.ParentNode.Name != "script" && node.ParentNode.Name != "style")
                {
                    text.Append(HtmlAgilityPack.HtmlEntity.DeEntitize(node.InnerText).Replace("\r", string.Empty).Replace("\n", " "));
                }
                else if (node.Name == "a" && node.GetAttributeValue("href", null) != null && node.InnerText.Trim().Length > 0)
                {
                    if (areas.Count == 10)
                    {
                        AddLine(text, areas, hrefs, false);
                    }
                    int start = text.Length;
                    areas.Add(new LinkArea(start, HtmlAgilityPack.HtmlEntity.DeEntitize(node.InnerText).Replace("\r", string.Empty).Replace("\n", " ").Length));
                    hrefs.Add(node.GetAttributeValue("href", null));
                }
                else if (node.Name == "br" || node.Name == "p" || node.Name == "div" || node.Name == "li" || (node.Name.Length == 2 && node.Name[0] == 'h' && char.IsDigit(node.Name[1])))
                {
                    AddLine(text, areas, hrefs, true);
                }
            }
            AddLine(text, areas, hrefs, true);
            _view.ResumeLayout();
        }

        /// <summary>
        /// Shows the text gathered so far with its links, and empties the lists for what follows.
        /// </summary>
        private void AddLine(System.Text.StringBuilder text, List<LinkArea> areas, List<string> hrefs, bool lineEnds)
        {
            if (text.ToString().Trim().Length > 0)
            {
                LinkLabel label = new LinkLabel();
                label.AutoSize = true;
                label.Text = text.ToString();
                label.Links.Clear();
                for (int i = 0; i < areas.Count; i++)
                {
                    label.Links.Add(areas[i].Start, areas[i].Length, hrefs[i]);
                }
                label.LinkClicked += new LinkLabelLinkClickedEventHandler(_view_LinkClicked);
                _view.Controls.Add(label);
                _view.SetFlowBreak(label, lineEnds);
            }
            text.Length = 0;
            areas.Clear();
            hrefs.Clear();
        }

        private void _view_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FollowLink((string)e.Link.LinkData);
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
            return null;
        }

        public object InvokeScript(string scriptName, object[] args)
        {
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
