// Stand-in: a plain in-memory stand-in for the browser engine's document. Pages are parsed with
// HtmlAgilityPack and the mshtml interfaces the project calls are implemented over the parsed
// nodes. Nothing is rendered and no script runs. In design mode the body's markup is edited as
// text; selections, bookmarks and editing commands work on offsets into body.innerHTML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace mshtml
{
    /// <summary>
    /// The document of one loaded page.
    /// </summary>
    internal class HTMLDocumentClass : HTMLDocument, IHTMLDocument2, IHTMLDocument3, IHTMLDocument4, IMarkupContainer2, IHTMLSelectionObject
    {
        private readonly HtmlAgilityPack.HtmlDocument _html = new HtmlAgilityPack.HtmlDocument();
        private readonly Dictionary<HtmlNode, HTMLGenericElementClass> _elements = new Dictionary<HtmlNode, HTMLGenericElementClass>();
        private readonly List<IHTMLChangeSink> _sinks = new List<IHTMLChangeSink>();
        private readonly DalmeTia.KennelKeeper.WebBrowser _owner;
        private readonly string _path;
        private StyleSheetsCollection _styleSheets;
        private string _designMode = "Inherit";
        private int _selectionStart;
        private int _selectionLength;

        internal HTMLDocumentClass(DalmeTia.KennelKeeper.WebBrowser owner, string path, string html)
        {
            _owner = owner;
            _path = path;
            _html.LoadHtml(html);
            if (First("body") == null)
            {
                // about:blank and fragments get the html/head/body frame the engine always has.
                _html.LoadHtml("<html><head></head><body>" + html + "</body></html>");
            }
        }

        internal HTMLGenericElementClass Wrap(HtmlNode node)
        {
            if (node == null || node.NodeType != HtmlNodeType.Element)
            {
                return null;
            }
            HTMLGenericElementClass element;
            if (!_elements.TryGetValue(node, out element))
            {
                element = HTMLGenericElementClass.Create(this, node);
                _elements.Add(node, element);
            }
            return element;
        }

        private HtmlNode First(string tagName)
        {
            foreach (HtmlNode node in _html.DocumentNode.Descendants(tagName))
            {
                return node;
            }
            return null;
        }

        /// <summary>
        /// Resolves a link or style sheet reference against the page's own path, keeping the
        /// path's separators as written.
        /// </summary>
        internal string ResolvePath(string href)
        {
            Uri uri;
            if (Uri.TryCreate(href, UriKind.Absolute, out uri) || _path == null)
            {
                return href;
            }
            return _path.Substring(0, _path.LastIndexOfAny(new char[] { '/', '\\' }) + 1) + href;
        }

        /// <summary>
        /// Tells the browser control and every change log's sink that the markup changed.
        /// </summary>
        internal void OnChanged()
        {
            _owner.OnDocumentChanged();
            foreach (IHTMLChangeSink sink in _sinks.ToArray())
            {
                sink.Notify();
            }
        }

        internal void FollowLink(string href)
        {
            _owner.FollowLink(href);
        }

        internal HTMLGenericElementClass GetElementById(string id)
        {
            foreach (HtmlNode node in _html.DocumentNode.Descendants())
            {
                if (node.NodeType == HtmlNodeType.Element && node.GetAttributeValue("id", null) == id)
                {
                    return Wrap(node);
                }
            }
            return null;
        }

        internal HTMLGenericElementClass CreateElement(string tagName)
        {
            return Wrap(_html.CreateElement(tagName.ToLowerInvariant()));
        }

        /// <summary>
        /// Replaces part of the body's markup and leaves the editor's selection at the given
        /// offsets.
        /// </summary>
        internal void ReplaceBodyText(int start, int length, string html, int selectionStart, int selectionLength)
        {
            string source = body.innerHTML;
            _selectionStart = selectionStart;
            _selectionLength = selectionLength;
            body.innerHTML = source.Substring(0, start) + html + source.Substring(start + length);
            _owner.SelectInEditor(selectionStart, selectionLength);
        }

        #region HTMLDocument, IHTMLDocument2/3/4 Members

        public IHTMLElement body
        {
            get { return Wrap(First("body")); }
        }

        public IHTMLElement documentElement
        {
            get { return Wrap(First("html")); }
        }

        public IHTMLElementCollection all
        {
            get { return getElementsByTagName("*"); }
        }

        public IHTMLElementCollection forms
        {
            get { return getElementsByTagName("form"); }
        }

        /// <summary>
        /// The returned list is a snapshot taken at this call; elements added or removed later do
        /// not appear in it. The engine's collection is live and follows such changes.
        /// </summary>
        public IHTMLElementCollection getElementsByTagName(string v)
        {
            List<IHTMLElement> elements = new List<IHTMLElement>();
            foreach (HtmlNode node in _html.DocumentNode.Descendants())
            {
                if (node.NodeType == HtmlNodeType.Element && (v == "*" || string.Equals(node.Name, v, StringComparison.OrdinalIgnoreCase)))
                {
                    elements.Add(Wrap(node));
                }
            }
            return new HTMLElementCollectionClass(elements);
        }

        /// <summary>
        /// The sheets are collected on the first read and then kept. Style or link elements added
        /// to the page afterwards never appear here, whereas the engine's collection follows the
        /// document.
        /// </summary>
        public IHTMLStyleSheetsCollection styleSheets
        {
            get
            {
                if (_styleSheets == null)
                {
                    _styleSheets = new StyleSheetsCollection();
                    foreach (HtmlNode node in _html.DocumentNode.Descendants())
                    {
                        if (node.Name == "style")
                        {
                            _styleSheets.Sheets.Add(new HTMLStyleSheetClass(node, node.InnerHtml));
                        }
                        else if (node.Name == "link" && string.Equals(node.GetAttributeValue("rel", null), "stylesheet", StringComparison.OrdinalIgnoreCase))
                        {
                            string path = ResolvePath(node.GetAttributeValue("href", string.Empty));
                            _styleSheets.Sheets.Add(new HTMLStyleSheetClass(null, File.Exists(path) ? File.ReadAllText(path) : string.Empty));
                        }
                    }
                }
                return _styleSheets;
            }
        }

        public string designMode
        {
            get { return _designMode; }
            set
            {
                _designMode = value;
                _owner.OnDesignModeChanged();
            }
        }

        public IHTMLSelectionObject selection
        {
            get { return this; }
        }

        public string title
        {
            get
            {
                HtmlNode node = First("title");
                return node == null ? string.Empty : HtmlEntity.DeEntitize(node.InnerText);
            }
            set
            {
                HtmlNode node = First("title");
                if (node == null)
                {
                    node = _html.CreateElement("title");
                    (First("head") ?? _html.DocumentNode).PrependChild(node);
                }
                node.InnerHtml = HtmlAgilityPack.HtmlDocument.HtmlEncode(value ?? string.Empty);
                OnChanged();
            }
        }

        /// <summary>
        /// Bold, Italic and Underline wrap the selection in STRONG, EM and U; Delete removes the
        /// selection or the character after the caret.
        /// </summary>
        public bool execCommand(string cmdID, bool showUI, object value)
        {
            HTMLTxtRangeClass range = (HTMLTxtRangeClass)createRange();
            // Only these four commands do anything here. Any other returns false without a change,
            // where the engine supports many more, such as ForeColor and CreateLink. The showUI
            // and value arguments are ignored, and Bold wraps text that is already bold again
            // instead of toggling it as the engine does.
            switch (cmdID.ToLowerInvariant())
            {
                case "bold":
                    range.Wrap("<STRONG>", "</STRONG>");
                    return true;
                case "italic":
                    range.Wrap("<EM>", "</EM>");
                    return true;
                case "underline":
                    range.Wrap("<U>", "</U>");
                    return true;
                case "delete":
                    range.Delete();
                    return true;
                default:
                    return false;
            }
        }

        public bool hasFocus()
        {
            return _owner.ContainsFocus;
        }

        public void focus()
        {
            _owner.FocusDocument();
        }

        #endregion

        #region IMarkupContainer2 and IHTMLSelectionObject Members

        /// <summary>
        /// The returned change log has no members and records nothing; fForward and fBackward are
        /// ignored. A sink gets only Notify calls from OnChanged, while the engine's log hands back
        /// each change through GetNextChange.
        /// </summary>
        public void CreateChangeLog(IHTMLChangeSink pChangeSink, out IHTMLChangeLog ppChangeLog, int fForward, int fBackward)
        {
            _sinks.Add(pChangeSink);
            ppChangeLog = new HTMLChangeLogClass();
        }

        /// <summary>
        /// The range covers the design-mode editor's selection, or the last selection made here.
        /// </summary>
        public object createRange()
        {
            if (_owner.Editor != null)
            {
                _selectionStart = _owner.Editor.SelectionStart;
                _selectionLength = _owner.Editor.SelectionLength;
            }
            return new HTMLTxtRangeClass(this, _selectionStart, _selectionLength);
        }

        #endregion
    }

    /// <summary>
    /// A text range: a span of the body's markup.
    /// </summary>
    internal class HTMLTxtRangeClass : IHTMLTxtRange
    {
        private readonly HTMLDocumentClass _document;
        private int _start;
        private int _length;

        internal HTMLTxtRangeClass(HTMLDocumentClass document, int start, int length)
        {
            _document = document;
            _start = start;
            _length = length;
        }

        /// <summary>
        /// Returns the body's markup, keeping the range inside it (the body may have changed since
        /// the range was made).
        /// </summary>
        private string Clamp()
        {
            string source = _document.body.innerHTML;
            _start = Math.Min(_start, source.Length);
            _length = Math.Min(_length, source.Length - _start);
            return source;
        }

        private void Replace(string html, int selectionStart, int selectionLength)
        {
            Clamp();
            _document.ReplaceBodyText(_start, _length, html, selectionStart, selectionLength);
            _start = selectionStart;
            _length = selectionLength;
        }

        internal void Wrap(string openTag, string closeTag)
        {
            string html = htmlText;
            Replace(openTag + html + closeTag, _start + openTag.Length, html.Length);
        }

        internal void Delete()
        {
            // With an empty range this removes the single character of markup after the caret,
            // even when that character belongs to a tag. The engine deletes the next visible
            // character.
            if (_length == 0 && _start < Clamp().Length)
            {
                _length = 1;
            }
            Replace(string.Empty, _start, 0);
        }

        public string text
        {
            get { return HtmlEntity.DeEntitize(Regex.Replace(htmlText, "<[^>]*>", string.Empty)); }
        }

        public string htmlText
        {
            get { return Clamp().Substring(_start, _length); }
        }

        public void pasteHTML(string html)
        {
            Clamp();
            Replace(html, _start + html.Length, 0);
        }

        /// <summary>
        /// The bookmark is plain "start,length" offsets into the body markup, and only this
        /// moveToBookmark reads it back. The engine's bookmarks are opaque strings.
        /// </summary>
        public string getBookmark()
        {
            Clamp();
            return _start + "," + _length;
        }

        public bool moveToBookmark(string bookmark)
        {
            string[] parts = (bookmark ?? string.Empty).Split(',');
            int start;
            int length;
            if (parts.Length != 2 || !int.TryParse(parts[0], out start) || !int.TryParse(parts[1], out length)
                || start < 0 || length < 0 || start + length > Clamp().Length)
            {
                return false;
            }
            _start = start;
            _length = length;
            return true;
        }
    }

    internal class HTMLChangeLogClass : IHTMLChangeLog
    {
    }

    internal class HTMLElementCollectionClass : IHTMLElementCollection
    {
        private readonly List<IHTMLElement> _elements;

        internal HTMLElementCollectionClass(List<IHTMLElement> elements)
        {
            _elements = elements;
        }

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
    }

    internal class StyleSheetsCollection : IHTMLStyleSheetsCollection
    {
        internal readonly List<IHTMLStyleSheet> Sheets = new List<IHTMLStyleSheet>();

        public int length
        {
            get { return Sheets.Count; }
        }

        public object item(ref object pvarIndex)
        {
            return Sheets[Convert.ToInt32(pvarIndex)];
        }
    }

    /// <summary>
    /// A style sheet from a style element or a linked file. Its text is given as the engine
    /// reports it: comments dropped, property names in upper case.
    /// </summary>
    internal class HTMLStyleSheetClass : IHTMLStyleSheet
    {
        private readonly HtmlNode _styleNode;
        private string _cssText;

        internal HTMLStyleSheetClass(HtmlNode styleNode, string cssText)
        {
            _styleNode = styleNode;
            cssText = Regex.Replace(cssText, @"/\*.*?\*/", string.Empty, RegexOptions.Singleline);
            _cssText = Regex.Replace(cssText, @"([{;]\s*)([-a-zA-Z]+)(\s*:)",
                delegate(Match m) { return m.Groups[1].Value + m.Groups[2].Value.ToUpperInvariant() + m.Groups[3].Value; });
        }

        public string cssText
        {
            get { return _cssText; }
            set
            {
                _cssText = value;
                if (_styleNode != null)
                {
                    _styleNode.InnerHtml = value;
                }
            }
        }
    }

    /// <summary>
    /// An element; the subclasses add the interfaces of particular tags.
    /// </summary>
    public class HTMLGenericElementClass : IHTMLElement
    {
        private readonly HTMLDocumentClass _document;
        private readonly HtmlNode _node;
        private string _innerHtmlSet;
        private string _innerHtmlParsed;

        internal HTMLGenericElementClass(HTMLDocumentClass document, HtmlNode node)
        {
            _document = document;
            _node = node;
        }

        internal static HTMLGenericElementClass Create(HTMLDocumentClass document, HtmlNode node)
        {
            switch (node.Name)
            {
                case "a": return new HTMLAnchorElementClass(document, node);
                case "body": return new HTMLBodyClass(document, node);
                case "form": return new HTMLFormElementClass(document, node);
                case "input": return new HTMLInputElementClass(document, node);
                case "select": return new HTMLSelectElementClass(document, node);
                case "option": return new HTMLOptionElementClass(document, node);
                case "button": return new HTMLButtonElementClass(document, node);
                case "img": return new HTMLImgClass(document, node);
                case "p": return new HTMLParaElementClass(document, node);
                case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": return new HTMLHeaderElementClass(document, node);
                case "li": return new HTMLLIElementClass(document, node);
                case "ul": return new HTMLUListElementClass(document, node);
                case "span": return new HTMLSpanElementClass(document, node);
                default: return new HTMLGenericElementClass(document, node);
            }
        }

        internal HTMLDocumentClass Document
        {
            get { return _document; }
        }

        internal HtmlNode Node
        {
            get { return _node; }
        }

        internal string GetAttribute(string name)
        {
            return _node.GetAttributeValue(name, null);
        }

        /// <summary>
        /// Sets an attribute; className is the property name of the class attribute.
        /// </summary>
        internal void SetAttribute(string name, string value)
        {
            _node.SetAttributeValue(string.Equals(name, "className", StringComparison.OrdinalIgnoreCase) ? "class" : name, value);
            _document.OnChanged();
        }

        internal void SetFlag(string name, bool value)
        {
            if (value)
            {
                _node.SetAttributeValue(name, name);
            }
            else
            {
                _node.Attributes.Remove(name);
            }
            _document.OnChanged();
        }

        /// <summary>
        /// Inserts an element beforeBegin, afterBegin, beforeEnd or afterEnd of this one.
        /// </summary>
        internal void InsertAdjacent(string where, HTMLGenericElementClass element)
        {
            switch (where.ToLowerInvariant())
            {
                case "beforebegin": _node.ParentNode.InsertBefore(element.Node, _node); break;
                case "afterbegin": _node.PrependChild(element.Node); break;
                case "beforeend": _node.AppendChild(element.Node); break;
                case "afterend": _node.ParentNode.InsertAfter(element.Node, _node); break;
            }
            _document.OnChanged();
        }

        #region IHTMLElement Members

        public string id
        {
            get { return _node.GetAttributeValue("id", string.Empty); }
            set { SetAttribute("id", value); }
        }

        public string tagName
        {
            get { return _node.Name.ToUpperInvariant(); }
        }

        public IHTMLElement parentElement
        {
            get { return _document.Wrap(_node.ParentNode); }
        }

        /// <summary>
        /// Gives back markup exactly as it was set until the element changes otherwise.
        /// </summary>
        public string innerHTML
        {
            get
            {
                string html = _node.InnerHtml;
                return html == _innerHtmlParsed ? _innerHtmlSet : html;
            }
            set
            {
                _node.InnerHtml = value ?? string.Empty;
                _innerHtmlSet = value ?? string.Empty;
                _innerHtmlParsed = _node.InnerHtml;
                _document.OnChanged();
            }
        }

        public string innerText
        {
            get { return HtmlEntity.DeEntitize(_node.InnerText); }
            set { innerHTML = HtmlAgilityPack.HtmlDocument.HtmlEncode(value ?? string.Empty); }
        }

        public string outerHTML
        {
            get { return _node.OuterHtml; }
        }

        public object getAttribute(string strAttributeName, int lFlags)
        {
            return GetAttribute(string.Equals(strAttributeName, "className", StringComparison.OrdinalIgnoreCase) ? "class" : strAttributeName);
        }

        /// <summary>
        /// The body is empty, so calling click on a button, input or other element fires no click
        /// event, and a submit button submits nothing, unlike the engine.
        /// </summary>
        public virtual void click()
        {
        }

        #endregion
    }

    internal class HTMLAnchorElementClass : HTMLGenericElementClass, IHTMLAnchorElement
    {
        internal HTMLAnchorElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        /// <summary>
        /// The attribute as written (the engine would give it resolved), or null without one.
        /// </summary>
        public string href
        {
            get { return GetAttribute("href"); }
            set { SetAttribute("href", value); }
        }

        /// <summary>
        /// The link is followed with its raw attribute, without first firing the click event the
        /// engine would raise.
        /// </summary>
        public override void click()
        {
            Document.FollowLink(href);
        }
    }

    internal class HTMLBodyClass : HTMLGenericElementClass, IHTMLBodyElement
    {
        internal HTMLBodyClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public string background
        {
            get { return GetAttribute("background"); }
            set { SetAttribute("background", value); }
        }

        public string bgProperties
        {
            get { return GetAttribute("bgproperties"); }
            set { SetAttribute("bgproperties", value); }
        }

        public object bgColor
        {
            get { return GetAttribute("bgcolor") ?? string.Empty; }
            set { SetAttribute("bgcolor", Convert.ToString(value)); }
        }
    }

    internal class HTMLFormElementClass : HTMLGenericElementClass, IHTMLFormElement
    {
        internal HTMLFormElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public string name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }

        public string encoding
        {
            get { return GetAttribute("enctype") ?? "application/x-www-form-urlencoded"; }
            set { SetAttribute("enctype", value); }
        }
    }

    internal class HTMLInputElementClass : HTMLGenericElementClass, IHTMLInputElement
    {
        internal HTMLInputElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public string name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }

        public string value
        {
            get { return GetAttribute("value"); }
            set { SetAttribute("value", value); }
        }
    }

    internal class HTMLSelectElementClass : HTMLGenericElementClass, IHTMLSelectElement
    {
        internal HTMLSelectElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        private List<HtmlNode> Options
        {
            get { return new List<HtmlNode>(Node.Descendants("option")); }
        }

        public string name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }

        public bool disabled
        {
            get { return GetAttribute("disabled") != null; }
            set { SetFlag("disabled", value); }
        }

        public int length
        {
            get { return Options.Count; }
        }

        public int selectedIndex
        {
            get
            {
                List<HtmlNode> options = Options;
                int index = options.FindIndex(delegate(HtmlNode option) { return option.Attributes["selected"] != null; });
                return index < 0 && options.Count > 0 ? 0 : index;
            }
            set
            {
                List<HtmlNode> options = Options;
                for (int i = 0; i < options.Count; i++)
                {
                    ((HTMLOptionElementClass)Document.Wrap(options[i])).SetFlag("selected", i == value);
                }
            }
        }

        /// <summary>
        /// Only a number is handled here: the index argument is ignored, and a non-numeric name
        /// makes Convert.ToInt32 throw. The engine also accepts a string and looks options up by
        /// name or id.
        /// </summary>
        public object item(object name, object index)
        {
            List<HtmlNode> options = Options;
            int i = Convert.ToInt32(name);
            return i >= 0 && i < options.Count ? Document.Wrap(options[i]) : null;
        }
    }

    internal class HTMLOptionElementClass : HTMLGenericElementClass, IHTMLOptionElement
    {
        internal HTMLOptionElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public bool selected
        {
            get { return GetAttribute("selected") != null; }
            set { SetFlag("selected", value); }
        }

        /// <summary>
        /// The option's position in its list; read-only in the engine, so setting it does nothing.
        /// </summary>
        public int index
        {
            get
            {
                HtmlNode select = Node.ParentNode;
                while (select != null && select.Name != "select")
                {
                    select = select.ParentNode;
                }
                return select == null ? 0 : new List<HtmlNode>(select.Descendants("option")).IndexOf(Node);
            }
            set { }
        }

        public string value
        {
            get { return GetAttribute("value") ?? text; }
            set { SetAttribute("value", value); }
        }

        public string text
        {
            get { return innerText; }
            set { innerText = value; }
        }
    }

    internal class HTMLButtonElementClass : HTMLGenericElementClass, IHTMLButtonElement
    {
        private object _status;

        internal HTMLButtonElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public string name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }

        public bool disabled
        {
            get { return GetAttribute("disabled") != null; }
            set { SetFlag("disabled", value); }
        }

        public object status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    internal class HTMLImgClass : HTMLGenericElementClass, IHTMLImgElement
    {
        internal HTMLImgClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }

        public string src
        {
            get { return GetAttribute("src"); }
            set { SetAttribute("src", value); }
        }

        /// <summary>
        /// Without a width or height attribute this gives 0, since nothing is rendered; the engine
        /// gives the image's displayed size.
        /// </summary>
        public int width
        {
            get { return Node.GetAttributeValue("width", 0); }
            set { SetAttribute("width", value.ToString()); }
        }

        public int height
        {
            get { return Node.GetAttributeValue("height", 0); }
            set { SetAttribute("height", value.ToString()); }
        }
    }

    internal class HTMLParaElementClass : HTMLGenericElementClass, IHTMLParaElement
    {
        internal HTMLParaElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }
    }

    internal class HTMLHeaderElementClass : HTMLGenericElementClass, IHTMLHeaderElement
    {
        internal HTMLHeaderElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }
    }

    internal class HTMLLIElementClass : HTMLGenericElementClass, IHTMLLIElement
    {
        internal HTMLLIElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }
    }

    internal class HTMLUListElementClass : HTMLGenericElementClass, IHTMLUListElement
    {
        internal HTMLUListElementClass(HTMLDocumentClass document, HtmlNode node) : base(document, node) { }
    }
}
