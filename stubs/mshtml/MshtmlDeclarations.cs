// Stand-in: a plain declaration of the part of the browser engine's COM interop (namespace
// mshtml) that this project calls. It holds no behaviour of its own; the browser-engine
// stand-in supplies objects that implement these interfaces.
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        string id { get; set; }
        string tagName { get; }
        IHTMLElement parentElement { get; }
        string innerHTML { get; set; }
        string innerText { get; set; }
        string outerHTML { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void click();
    }

    /// <summary>
    /// Only enumeration is declared here, while the browser engine's element collection interface
    /// also offers length and item lookup by name or index.
    /// </summary>
    public interface IHTMLElementCollection : IEnumerable
    {
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        string text { get; }
        string htmlText { get; }
        void pasteHTML(string html);
        string getBookmark();
        bool moveToBookmark(string bookmark);
    }

    public interface IHTMLDocument2
    {
        string designMode { get; set; }
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        string title { get; set; }
        bool execCommand(string cmdID, bool showUI, object value);
    }

    public interface IHTMLDocument3
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public interface IHTMLDocument4
    {
        bool hasFocus();
        void focus();
    }

    public interface IHTMLChangeSink
    {
        void Notify();
    }

    public interface IHTMLChangeLog
    {
    }

    public interface IMarkupContainer2
    {
        void CreateChangeLog(IHTMLChangeSink pChangeSink, out IHTMLChangeLog ppChangeLog, int fForward, int fBackward);
    }

    public interface IHTMLStyleSheet
    {
        string cssText { get; set; }
    }

    public interface IHTMLStyleSheetsCollection
    {
        int length { get; }
        object item(ref object pvarIndex);
    }

    public interface DispHTMLDocument
    {
        IHTMLElement body { get; }
        IHTMLElementCollection all { get; }
        IHTMLElementCollection forms { get; }
        IHTMLElement documentElement { get; }
        IHTMLStyleSheetsCollection styleSheets { get; }
    }

    public interface HTMLDocument : DispHTMLDocument
    {
    }

    public interface IHTMLAnchorElement
    {
        string href { get; set; }
    }

    public class HTMLSpanElementClass : HTMLGenericElementClass
    {
        internal HTMLSpanElementClass(HTMLDocumentClass document, HtmlAgilityPack.HtmlNode node) : base(document, node) { }

        public string className
        {
            get { return GetAttribute("class"); }
            set { SetAttribute("class", value); }
        }
    }

    public interface IHTMLBodyElement
    {
        string background { get; set; }
        string bgProperties { get; set; }
        object bgColor { get; set; }
    }

    public interface IHTMLFormElement
    {
        string name { get; set; }
        string encoding { get; set; }
    }

    public interface IHTMLInputElement
    {
        string name { get; set; }
        string value { get; set; }
    }

    public interface IHTMLSelectElement
    {
        string name { get; set; }
        bool disabled { get; set; }
        int length { get; }
        int selectedIndex { get; set; }
        object item(object name, object index);
    }

    public interface IHTMLOptionElement
    {
        bool selected { get; set; }
        int index { get; set; }
        string value { get; set; }
        string text { get; set; }
    }

    public interface IHTMLButtonElement
    {
        string name { get; set; }
        bool disabled { get; set; }
        object status { get; set; }
    }

    public interface IHTMLImgElement
    {
        string src { get; set; }
        int width { get; set; }
        int height { get; set; }
    }

    public interface IHTMLParaElement
    {
    }

    public interface IHTMLHeaderElement
    {
    }

    public interface IHTMLLIElement
    {
    }

    public interface IHTMLUListElement
    {
    }
}
