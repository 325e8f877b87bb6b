namespace DalmeTia.KennelKeeper.WebObjects.HTML
{
    using System;
    using System.Linq;
    using mshtml;

    /// <summary>
    /// The base HTML object type that all others will inherit from.
    /// </summary>
    public class HTMLObject
    {
        /// <summary>
        /// The base HTML element for each HTMLObject.
        /// </summary>
        protected IHTMLElement element;

        /// <summary>
        /// Creates a new HTMLObject.
        /// </summary>
        public HTMLObject()
        {
        }
        /// <summary>
        /// Create a HTMLObject from an existing IHTMLElement.
        /// </summary>
        /// <param name="element">The base IHTMLElement that this HTMLObject will represent.</param>
        public HTMLObject(IHTMLElement element)
        {
            this.element = element;
        }
        /// <summary>
        /// The raw IHTMLElement object wrapped by this HTMLObject
        /// </summary>
        public IHTMLElement WrappedElement
        {
            get { return this.element; }
            set { this.element = value; }
        }
        /// <summary>
        /// The text value of the element's ID
        /// </summary>
        public string Name
        {
            get
            {
                // A wrapper built with the parameterless constructor has no element until
                // WrappedElement is set, and all the base members allow for that.
                if (this.element == null)
                    return null;
                return this.element.id;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// A text value of the current element's tag name
        /// </summary>
        public string TagName
        {
            get
            {
                if (this.element == null)
                    return null;
                return this.element.tagName;
            }

            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// An HTMLObject representing the current element's parent element
        /// </summary>
        public HTMLObject Container
        {
            get
            {
                HTMLObject parent = null;

                if (this.element != null)
                {
                    // Each call builds a new plain HTMLObject, so two reads give two different
                    // wrappers for the same parent. The top of the tree gives null.
                    IHTMLElement parentElement = this.element.parentElement;
                    if (parentElement != null)
                        parent = new HTMLObject(parentElement);
                }

                return parent;
            }

            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Retrieve the attributes for this HTML node
        /// </summary>
        /// <param name="attributeName">the name of the attribute</param>
        /// <param name="flags">An object containing the flags that get passed off to the IHTMLElement interface.</param>
        /// <returns>an attribute object</returns>
        public object GetAttribute(string attributeName, int flags)
        {
            object attribute = null;

            if (this.element != null)
                attribute = this.element.getAttribute(attributeName, flags);

            return attribute;
        }
        /// <summary>
        /// Clicks this element
        /// </summary>
        public void Click()
        {
            if (this.element != null)
                this.element.click();
        }
    }
    /// <summary>
    /// The body tag
    /// </summary>
    public class HTMLBodyObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLObject.
        /// </summary>
        public HTMLBodyObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLBodyObject from an existing IHTMLBodyElement.
        /// </summary>
        /// <param name="body">The base IHTMLBodyElement that this HTMLBodyObject will represent.</param>
        public HTMLBodyObject(IHTMLBodyElement body)
            : base(body as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets the background tile image.
        /// </summary>
        public string Background
        {
            get
            {
                string bg = null;
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                    bg = body.background;

                return bg;
            }
            set
            {
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                    body.background = value;
            }
        }
        /// <summary>
        /// Gets or sets the background properties (i.e. watermark).
        /// </summary>
        public string BackgroundProperties
        {
            get
            {
                string props = null;
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                    props = body.bgProperties;

                return props;
            }
            set
            {
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                    body.bgProperties = value;
            }
        }
        /// <summary>
        /// Gets or sets the background colour. Can be either an HTML colour name (i.e. Blue),
        /// a hex value (i.e. #ff33aa), or an RGB value (i.e. 14,234,41).
        /// </summary>
        public string BackgroundColour
        {
            get
            {
                string bg = null;
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                    bg = body.bgColor.ToString();

                return bg;
            }
            set
            {
                IHTMLBodyElement body = this.element as IHTMLBodyElement;
                if (body != null)
                {
                    string colour = value;
                    // A bare hex value without a leading '#' gets one. For example, "ff33aa" becomes
                    // "#ff33aa", while a colour name such as "Blue" or an RGB value is passed as is.
                    if (!colour.StartsWith("#") && (colour.Length == 3 || colour.Length == 6) && colour.All(Uri.IsHexDigit))
                        colour = "#" + colour;
                    try
                    {
                        body.bgColor = colour;
                    }
                    catch (Exception e)
                    {
                        // Only the message is carried over; the original exception type and stack
                        // are not kept.
                        throw new Exception(e.Message);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The form tag
    /// </summary>
    public class HTMLFormObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLFormObject.
        /// </summary>
        public HTMLFormObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLFormObject from an existing IHTMLFormElement.
        /// </summary>
        /// <param name="formElement">The base IHTMLFormElement that this HTMLFormObject will represent.</param>
        public HTMLFormObject(IHTMLFormElement formElement)
            : base(formElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets the name of the form object. Defaults to the ID attribute.
        /// </summary>
        public new string Name
        {
            get
            {
                string name = null;
                IHTMLFormElement form = this.element as IHTMLFormElement;
                if (form != null)
                    name = form.name;

                return name;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Gets or sets the forms encoding type
        /// </summary>
        public string Encoding
        {
            get
            {
                string encoding = null;
                IHTMLFormElement form = this.element as IHTMLFormElement;
                if (form != null)
                    encoding = form.encoding;

                return encoding;
            }
            set
            {
                IHTMLFormElement form = this.element as IHTMLFormElement;
                if (form != null)
                    form.encoding = value;
            }
        }
    }
    /// <summary>
    /// The input tag
    /// </summary>
    public class HTMLInputObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLInputObject.
        /// </summary>
        public HTMLInputObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLInputObject from an existing IHTMLInputElement.
        /// </summary>
        /// <param name="inputElement">The base IHTMLInputElement that this HTMLInputObject will represent.</param>
        public HTMLInputObject(IHTMLInputElement inputElement)
            : base(inputElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets the name of the input object. Defaults to the ID attribute.
        /// </summary>
        public new string Name
        {
            get
            {
                string name = null;
                IHTMLInputElement input = this.element as IHTMLInputElement;
                if (input != null)
                    name = input.name;

                return name;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Gets or sets the value of an input object.
        /// </summary>
        public string Value
        {
            get
            {
                string val = null;
                IHTMLInputElement input = this.element as IHTMLInputElement;
                if (input != null)
                    val = input.value;

                return val;
            }
            set
            {
                IHTMLInputElement input = this.element as IHTMLInputElement;
                if (input != null)
                    input.value = value;
            }
        }
    }
    /// <summary>
    /// The select tag
    /// </summary>
    public class HTMLSelectObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLSelectObject.
        /// </summary>
        public HTMLSelectObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLSelectObject from an existing IHTMLSelectElement.
        /// </summary>
        /// <param name="selectElement">The base IHTMLSelectElement that this HTMLSelectObject will represent.</param>
        public HTMLSelectObject(IHTMLSelectElement selectElement)
            : base(selectElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets the name of the select object. Defaults to the ID attribute.
        /// </summary>
        public new string Name
        {
            get
            {
                string name = null;
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                if (select != null)
                    name = select.name;

                return name;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Gets or sets whether the select list is enabled or not.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // A wrapper whose element is not a select reports false, the same as a disabled
                // select.
                bool enabled = false;
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                if (select != null)
                    enabled = !select.disabled;

                return enabled;
            }
            set
            {
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                if (select != null)
                    select.disabled = !value;
            }
        }
        /// <summary>
        /// Gets or sets the available options for the select object.
        /// </summary>
        public HTMLObjectList<HTMLOptionObject> Options
        {
            get
            {
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                HTMLObjectList<HTMLOptionObject> options = new HTMLObjectList<HTMLOptionObject>();
                if (select != null)
                {
                    // Both item arguments are set to the loop index. Entries that are not option
                    // elements are skipped, so the wrappers are fresh on every read and their
                    // positions can differ from the select's own indexes.
                    for (int i = 0; i < select.length; i++)
                    {
                        IHTMLOptionElement option = select.item(i, i) as IHTMLOptionElement;
                        if (option != null)
                            options.Add(new HTMLOptionObject(option));
                    }
                }

                return options;
            }
            set
            {
                // Set is not possible here, because we can't SET the IHTMLDocument's options collection
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Gets or sets the currently selected index of the select object.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // -1 is returned when the wrapped element is not a select.
                int selectedIndex = -1;
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                if (select != null)
                    selectedIndex = select.selectedIndex;

                return selectedIndex;
            }
            set
            {
                IHTMLSelectElement select = this.element as IHTMLSelectElement;
                if (select != null)
                    select.selectedIndex = value;
            }
        }
    }
    /// <summary>
    /// The option tag
    /// </summary>
    public class HTMLOptionObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLOptionObject.
        /// </summary>
        public HTMLOptionObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLOptionObject from an existing IHTMLOptionElement.
        /// </summary>
        /// <param name="optionElement">The base IHTMLOptionElement that this HTMLOptionObject will represent.</param>
        public HTMLOptionObject(IHTMLOptionElement optionElement)
            : base(optionElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets whether the option is selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                bool selected = false;
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    selected = option.selected;

                return selected;
            }
            set
            {
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    option.selected = value;
            }
        }
        /// <summary>
        /// Gets or sets the index of the option.
        /// </summary>
        public int Index
        {
            get
            {
                // 0 is returned when there is no option element. That is also a real option index,
                // so a caller cannot tell the two apart.
                int index = 0;
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    index = option.index;

                return index;
            }
            set
            {
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    option.index = value;
            }
        }
        /// <summary>
        /// Gets or sets the text value of the option.
        /// </summary>
        public string Value
        {
            get
            {
                string val = null;
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    val = option.value;

                return val;
            }
            set
            {
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    option.value = value;
            }
        }
        /// <summary>
        /// Gets or sets the text between the Option tag tags.
        /// </summary>
        public string Text
        {
            get
            {
                string text = null;
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    text = option.text;

                return text;
            }
            set
            {
                IHTMLOptionElement option = this.element as IHTMLOptionElement;
                if (option != null)
                    option.text = value;
            }
        }
    }
    /// <summary>
    /// All buttons in HTML, i.e. the button, the input (submit), etc
    /// </summary>
    public class HTMLButtonObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLButtonObject.
        /// </summary>
        public HTMLButtonObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLButtonObject from an existing IHTMLButtonElement.
        /// </summary>
        /// <param name="buttonElement">The base IHTMLButtonElement that this HTMLButtonObject will represent.</param>
        public HTMLButtonObject(IHTMLButtonElement buttonElement)
            : base(buttonElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Gets or sets whether the button is enabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                // A wrapper whose element is not a button reports false, the same as a disabled
                // button.
                bool enabled = false;
                IHTMLButtonElement button = this.element as IHTMLButtonElement;
                if (button != null)
                    enabled = !button.disabled;

                return enabled;
            }
            set
            {
                IHTMLButtonElement button = this.element as IHTMLButtonElement;
                if (button != null)
                    button.disabled = !value;
            }
        }
        /// <summary>
        /// Determine whether or not the button has been clicked
        /// </summary>
        public bool Clicked
        {
            get
            {
                bool clicked = false;
                IHTMLButtonElement button = this.element as IHTMLButtonElement;
                if (button != null)
                    clicked = button.status.ToString() == "on";

                return clicked;
            }
            set
            {
                IHTMLButtonElement button = this.element as IHTMLButtonElement;
                if (button != null)
                    button.status = value ? "on" : "off";
            }
        }
        /// <summary>
        /// The name of the button. Defaults to the ID attribute.
        /// </summary>
        public new string Name
        {
            get
            {
                string name = null;
                IHTMLButtonElement button = this.element as IHTMLButtonElement;
                if (button != null)
                    name = button.name;

                return name;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }
    /// <summary>
    /// The paragraph (p) tag
    /// </summary>
    public class HTMLParagraphObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLParagraphObject.
        /// </summary>
        public HTMLParagraphObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLParagraphObject from an existing IHTMLParaElement.
        /// </summary>
        /// <param name="paraElement">The base IHTMLParaElement that this HTMLParagraphObject will represent.</param>
        public HTMLParagraphObject(IHTMLParaElement paraElement)
            : base(paraElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Sets the inner text of the paragraph tags
        /// </summary>
        public string Text
        {
            get
            {
                // Unlike the typed wrappers, this does not cast or check for null, so a wrapper
                // with no element throws here.
                return this.element.innerText;
            }
            set
            {
                this.element.innerText = value;
            }
        }
        /// <summary>
        /// Sets the innerHTML for the paragraph element
        /// </summary>
        public string innerHTML
        {
            get
            {
                return this.element.innerHTML;
            }
            set
            {
                this.element.innerHTML = value;
            }
        }
    }
    /// <summary>
    /// The h1, h2, h3, etc (header) tag
    /// </summary>
    public class HTMLHeaderObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLHeaderObject.
        /// </summary>
        public HTMLHeaderObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLHeaderObject from an existing IHTMLHeaderElement.
        /// </summary>
        /// <param name="headerElement">The base IHTMLHeaderElement that this HTMLHeaderObject will represent.</param>
        public HTMLHeaderObject(IHTMLHeaderElement headerElement)
            : base(headerElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Sets the inner text of the header tags
        /// </summary>
        public string Text
        {
            get
            {
                // There is no null check, so a wrapper with no element throws here.
                return this.element.innerText;
            }
            set
            {
                this.element.innerText = value;
            }
        }
    }
    /// <summary>
    /// The li (list) tag
    /// </summary>
    public class HTMLListObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLListObject.
        /// </summary>
        public HTMLListObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLListObject from an existing IHTMLLIElement.
        /// </summary>
        /// <param name="listElement">The base IHTMLLIElement that this HTMLListObject will represent.</param>
        public HTMLListObject(IHTMLLIElement listElement)
            : base(listElement as IHTMLElement)
        {
        }
        /// <summary>
        /// Sets the inner text of the list tags
        /// </summary>
        public string Text
        {
            get
            {
                // There is no null check, so a wrapper with no element throws here.
                return this.element.innerText;
            }
            set
            {
                this.element.innerText = value;
            }
        }
    }
    /// <summary>
    /// The image (img) tag
    /// </summary>
    public class HTMLImgObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLImgObject.
        /// </summary>
        public HTMLImgObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLImgObject from an existing IHTMLImgElement.
        /// </summary>
        /// <param name="imgElement">The base IHTMLImgElement that this HTMLImgObject will represent.</param>
        public HTMLImgObject(IHTMLImgElement imgElement)
            : base(imgElement as IHTMLElement)
        {
        }
        /// <summary>
        /// The source URI for the img tag
        /// </summary>
        public string Src
        {
            get
            {
                string src = null;
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    src = img.src;

                return src;
            }
            set
            {
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    img.src = value;
            }
        }
        /// <summary>
        /// The width of the image tag
        /// </summary>
        public int Width
        {
            get
            {
                int width = 0;
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    width = img.width;

                return width;
            }
            set
            {
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    img.width = value;
            }
        }
        /// <summary>
        /// The height of the image tag
        /// </summary>
        public int Height
        {
            get
            {
                int height = 0;
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    height = img.height;

                return height;
            }
            set
            {
                IHTMLImgElement img = this.element as IHTMLImgElement;
                if (img != null)
                    img.height = value;
            }
        }
    }
    /// <summary>
    /// The UL (unordered list) tag
    /// </summary>
    public class HTMLUListObject : HTMLObject
    {
        /// <summary>
        /// Creates a new HTMLUListObject.
        /// </summary>
        public HTMLUListObject()
            : base()
        {
        }
        /// <summary>
        /// Create an HTMLUListObject from an existing IHTMLUListElement.
        /// </summary>
        /// <param name="ulistElement">The base IHTMLUListElement that this HTMLUListObject will represent.</param>
        public HTMLUListObject(IHTMLUListElement ulistElement)
            : base(ulistElement as IHTMLElement)
        {
        }
    }

    /// <summary>
    /// A helper class that will handle identification of element IDs (if any) for an html document.
    /// </summary>
    public class HTMLDoc : IDisposable
    {
        /// <summary>
        /// The wrapped mshtml.HTMLDocument structure.
        /// </summary>
        private HTMLDocument document;
        /// <summary>
        /// The document's body object.
        /// </summary>
        private HTMLBodyObject body;
        /// <summary>
        /// All tagged objects for the document
        /// </summary>
        private HTMLObjectList<HTMLObject> objectList;
        /// <summary>
        /// All forms for the document
        /// </summary>
        private HTMLObjectList<HTMLFormObject> formObjectList;
        /// <summary>
        /// All inputs for the document
        /// </summary>
        private HTMLObjectList<HTMLInputObject> inputObjectList;
        /// <summary>
        /// All select lists for the document
        /// </summary>
        private HTMLObjectList<HTMLSelectObject> selectObjectList;
        /// <summary>
        /// All buttons for the document
        /// </summary>
        private HTMLObjectList<HTMLButtonObject> buttonObjectList;
        /// <summary>
        /// All paragraphs in a document
        /// </summary>
        private HTMLObjectList<HTMLParagraphObject> paragraphObjectList;
        /// <summary>
        /// All header tags in a document
        /// </summary>
        private HTMLObjectList<HTMLHeaderObject> headerObjectList;
        /// <summary>
        /// All list tags (li) in a document
        /// </summary>
        private HTMLObjectList<HTMLListObject> listObjectList;
        /// <summary>
        /// All img tags in a document
        /// </summary>
        private HTMLObjectList<HTMLImgObject> imgObjectList;
        /// <summary>
        /// All ul tags in a document
        /// </summary>
        private HTMLObjectList<HTMLUListObject> ulObjectList;
        /// <summary>
        /// All uncatogorized objects (for which we don't have a more specific HTMLObject-derived wrapper)
        /// </summary>
        private HTMLObjectList<HTMLObject> miscObjectList;

        /// <summary>
        /// Use this constructor if you know you'll be working with an html document.
        /// </summary>
        /// <param name="doc">An object that represents an IHTMLDocument2 automation  interface.</param>
        public HTMLDoc(object doc)
        {
            // A value that is not an IHTMLDocument2 gives a NullReferenceException rather than an
            // argument exception, and the Document setter does its own, stricter check afterwards.
            IHTMLDocument2 d = doc as IHTMLDocument2;
            if (d == null)
                throw new NullReferenceException();

            this.Document = d;
        }
        /// <summary>
        /// Use this constructor if you know you'll be working with an html document.
        /// </summary>
        /// <param name="doc">An object that represents an IHTMLDocument2 automation  interface.</param>
        public HTMLDoc(HTMLDocument doc)
        {
            // A null document is rejected here with NullReferenceException. Any other HTMLDocument
            // goes through the Document setter, which builds all the lists.
            if (doc == null)
                throw new NullReferenceException();

            this.Document = doc;
        }
        /// <summary>
        /// Refreshes all html objects associated with this document (i.e. getting element ID's, etc).
        /// </summary>
        private void RefreshAllObjects()
        {
            // Every list is rebuilt from scratch, so lists handed out before a refresh keep the
            // old wrappers and are not updated. The body wrapper is rebuilt too; if the document's
            // body is not an IHTMLBodyElement, the wrapper holds null and its properties return
            // null.
            this.body = new HTMLBodyObject(this.document.body as IHTMLBodyElement);
            // Forms and Objects are filled straight from the MSHTML collections by the list
            // constructor. The other typed lists start empty here and are filled by
            // RefreshObjectLists.
            this.objectList = new HTMLObjectList<HTMLObject>(this.document.all);
            this.formObjectList = new HTMLObjectList<HTMLFormObject>(this.document.forms);
            this.inputObjectList = new HTMLObjectList<HTMLInputObject>();
            this.selectObjectList = new HTMLObjectList<HTMLSelectObject>();
            this.buttonObjectList = new HTMLObjectList<HTMLButtonObject>();
            this.paragraphObjectList = new HTMLObjectList<HTMLParagraphObject>();
            this.headerObjectList = new HTMLObjectList<HTMLHeaderObject>();
            this.listObjectList = new HTMLObjectList<HTMLListObject>();
            this.imgObjectList = new HTMLObjectList<HTMLImgObject>();
            this.ulObjectList = new HTMLObjectList<HTMLUListObject>();
            this.miscObjectList = new HTMLObjectList<HTMLObject>();

            RefreshObjectLists();
        }
        /// <summary>
        /// Actual class to parse the document based on the IHTMLDocument2 interface.
        /// </summary>
        private void RefreshObjectLists()
        {
            // This walks the same "all" collection used for objectList, so every element also
            // stays in Objects no matter which typed list it joins.
            foreach (IHTMLElement element in this.document.all)
            {
                bool process = true;

                // The checks run in a fixed order, and each element goes into at most one typed
                // list. Once a check adds the element, process becomes false, and the && stops
                // every later check from running. An element that matches more than one interface
                // therefore lands only in the first matching list in this order.
                process = process && !AddHTMLObjectToList(element, element as IHTMLInputElement, this.inputObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLSelectElement, this.selectObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLButtonElement, this.buttonObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLParaElement, this.paragraphObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLHeaderElement, this.headerObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLLIElement, this.listObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLImgElement, this.imgObjectList);
                process = process && !AddHTMLObjectToList(element, element as IHTMLUListElement, this.ulObjectList);

                // Only elements that matched none of the typed checks reach the uncategorized
                // list. Passing the element as its own specElement makes the null test pass for
                // any non-null element.
                if (process)
                    AddHTMLObjectToList(element, element, this.miscObjectList);
            }
        }
        /// <summary>
        /// Check that an element is the type specified and add it to the list provided. This method assumes all C# HTMLObject-derived 
        /// class names and constructors take this form: public className : HTMLObject { public className() : base() { } public className(IHTMLElementType e) : base (e as IHTMLElement) { } }.
        /// </summary>
        /// <typeparam name="IHTMLElementType">Type param for element</typeparam>
        /// <typeparam name="HTMLObjectType">Type param for list</typeparam>
        /// <param name="element">The base IHTMLElement</param>
        /// <param name="specElement">The specific type of element this IHTMLElement represents</param>
        /// <param name="list">The list to which we'll add the HTMLObject-derived objects</param>
        /// <returns>True if the element was of the specified type and was added.</returns>
        private bool AddHTMLObjectToList<IHTMLElementType, HTMLObjectType>(IHTMLElement element, IHTMLElementType specElement, HTMLObjectList<HTMLObjectType> list) where HTMLObjectType : HTMLObject, new()
        {
            bool added = false;

            // specElement is the result of an "as" cast made by the caller, so null here means the
            // element is not of this type. In that case nothing is added and false is returned.
            if (specElement != null)
            {
                // The new() constraint only allows a parameterless constructor, so the wrapper is
                // built empty and then given the element through WrappedElement. The element is
                // always stored as the plain IHTMLElement, not as the specific interface; each
                // wrapper casts it again on every property access.
                HTMLObjectType o = new HTMLObjectType();
                o.WrappedElement = element;
                list.Add(o);
                added = true;
            }

            return added;
        }
        /// <summary>
        /// The IHTMLDocument2 object this helper class handles.
        /// </summary>
        public object Document
        {
            get { return this.document; }
            set
            {
                // Only an HTMLDocument is accepted. The object constructor checks for
                // IHTMLDocument2 first, but a value that passes that check still has to be an
                // HTMLDocument here, or this throws. Each accepted assignment re-reads the whole
                // document.
                HTMLDocument doc = value as HTMLDocument;
                if (doc != null)
                {
                    this.document = doc;
                    RefreshAllObjects();
                }
                else
                {
                    throw new Exception("Not an IHTMLDocument2 object!");
                }
            }
        }
        /// <summary>
        /// All forms on the IHTMLDocument2 object (i.e. a page with multiple forms)
        /// </summary>
        public HTMLObjectList<HTMLFormObject> Forms
        {
            get { return this.formObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object.
        /// </summary>
        public HTMLObjectList<HTMLObject> Objects
        {
            get { return this.objectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "input".
        /// </summary>
        public HTMLObjectList<HTMLInputObject> InputObjects
        {
            get { return this.inputObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "select".
        /// </summary>
        public HTMLObjectList<HTMLSelectObject> SelectObjects
        {
            get { return this.selectObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "button".
        /// </summary>
        public HTMLObjectList<HTMLButtonObject> ButtonObjects
        {
            get { return this.buttonObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "paragraph".
        /// </summary>
        public HTMLObjectList<HTMLParagraphObject> ParagraphObjects
        {
            get { return this.paragraphObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "h1, h2, h3, etc".
        /// </summary>
        public HTMLObjectList<HTMLHeaderObject> HeaderObjects
        {
            get { return this.headerObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "li".
        /// </summary>
        public HTMLObjectList<HTMLListObject> ListObjects
        {
            get { return this.listObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "img".
        /// </summary>
        public HTMLObjectList<HTMLImgObject> ImgObjects
        {
            get { return this.imgObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of type "ul".
        /// </summary>
        public HTMLObjectList<HTMLUListObject> ULObjects
        {
            get { return this.ulObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// All elements on the IHTMLDocument2 object of unknown type.
        /// </summary>
        public HTMLObjectList<HTMLObject> UncategorizedObjects
        {
            get { return this.miscObjectList; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// The body object of the document.
        /// </summary>
        public HTMLBodyObject Body
        {
            get { return this.body; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// The IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            // Only the document reference is dropped. The wrapper lists and the body object keep
            // their elements.
            this.document = null;
        }
    }
}
namespace DalmeTia.KennelKeeper.WebObjects.CssParser
{
    using System.Collections.Generic;

    /// <summary>
    /// Class exposing methods and structure for a CSS style.
    /// </summary>
    public class CssStyle
    {
        /// <summary>
        /// The name of the CSS style.
        /// </summary>
        public string styleName;
        /// <summary>
        /// The "text" of the CSS style.
        /// </summary>
        public string styleText;
        /// <summary>
        /// A list of CssAttributes parsed from the CssStyle.styleText member.
        /// </summary>
        public List<CssAttribute> styleAttributes;

        /// <summary>
        /// Constructor with no params.
        /// </summary>
        public CssStyle()
        {
            styleName = "";
            styleText = "";
            styleAttributes = new List<CssAttribute>();
        }
        /// <summary>
        /// Constructor with name, text and attribute params.
        /// </summary>
        public CssStyle(string name, string text, List<CssAttribute> attributes)
        {
            styleName = name;
            styleText = text;
            // The list is stored as given, so later edits made through FindAttribute or
            // styleAttributes change the caller's list as well.
            styleAttributes = attributes;
        }
        /// <summary>
        /// Constructor with name and text params.
        /// </summary>
        public CssStyle(string name, string text)
        {
            styleName = name;
            styleText = text;
            // The text is parsed into attributes at once, so styleText must not be null here.
            ParseAttributes();
        }
        /// <summary>
        /// Constructor with name and attribute params.
        /// </summary>
        public CssStyle(string name, List<CssAttribute> attributes)
        {
            styleName = name;
            styleAttributes = attributes;
            // The text is built from the list at once, so this constructor needs a non-empty list.
            AssembleStyleText();
        }
        /// <summary>
        /// Retrieve one of the style's attributes.
        /// </summary>
        /// <param name="aName">The name of the attribute to get.</param>
        /// <returns>The first attribute with that aName.</returns>
        public CssAttribute FindAttribute(string aName)
        {
            // Matching is exact and case-sensitive. If no attribute has the name, null is
            // returned.
            CssAttribute attrib = styleAttributes.Find
            (
                delegate(CssAttribute attribute)
                {
                    return attribute.attributeName == aName;
                }
            );

            return attrib;
        }
        /// <summary>
        /// Parses the style text into a list of attributes.
        /// </summary>
        public void ParseAttributes()
        {
            // The list is replaced rather than cleared, so a list passed in through the
            // constructor is left untouched. Tabs and line breaks are removed before the search,
            // so an attribute may span several lines of the source text.
            styleAttributes = new List<CssAttribute>();

            string text = styleText.Replace("\t", "").Replace("\r", "").Replace("\n", "").Trim();

            int currentIndex = 0;
            int endIndex = 0;

            bool end = false;

            do
            {
                currentIndex = 0;

                // Each pass reads the text up to the first ':' as the name and up to the first ';'
                // as the value, then drops what it has consumed. For "color: red; margin: 0" the
                // first pass gives color = red and leaves " margin: 0"; the second finds no ';',
                // takes the rest as the value "0", and ends.
                text = text.TrimStart(';', ' ');
                endIndex = text.IndexOf(':');
                if (endIndex < 0)
                {
                    // No ':' left means no more pairs. This is also how a trailing ';' ends the
                    // loop: "color: red;" leaves an empty text, and the next pass returns here.
                    return;
                }

                CssAttribute attrib = new CssAttribute();
                // The value keeps any ':' after the first one, so "background: url(a:b)" gives the
                // name background and the value "url(a:b)".
                attrib.attributeName = text.Substring(currentIndex, endIndex - currentIndex).Trim();

                currentIndex = endIndex + 1;

                endIndex = text.IndexOf(';');
                if (endIndex == -1) // no more semi-colon delimiters, there are no more attribs
                {
                    // The last pair has no closing ';', so its value runs to the end of the text.
                    // end stops both the trimming below and the loop.
                    endIndex = text.Length;
                    end = true;
                }

                attrib.attributeValue = text.Substring(currentIndex, endIndex - currentIndex).Trim();

                // After the last pair this sets currentIndex to text.Length + 1, so with end true
                // the loop condition fails.
                currentIndex = endIndex + 1;

                styleAttributes.Add(attrib);

                if (!end)
                    text = text.Substring(currentIndex);
            }
            while (currentIndex < text.Length || !end);

        }
        /// <summary>
        /// Builds the style text from the list of attributes.
        /// </summary>
        public void AssembleStyleText()
        {
            // The first attribute is written before the loop with a trailing ";\r", so the list must
            // hold at least one attribute; an empty list makes the [0] access throw. Later pairs
            // are joined by ";\r", with none after the last. For color = red and margin = 0 the
            // text is "color: red;\rmargin: 0"; a single attribute gives "color: red;\r".
            string style = styleAttributes[0].attributeName + ": " + styleAttributes[0].attributeValue + ";\r";

            for (int n = 1; n < styleAttributes.Count; n++)
            {
                // Every attribute after the first gets a ";\r" separator only when it is not the
                // last, so the text ParseAttributes reads back ends without a ';'.
                style += styleAttributes[n].attributeName + ": " + styleAttributes[n].attributeValue;
                if (n < styleAttributes.Count - 1) style += ";\r";
            }

            styleText = style;
        }
        /// <summary>
        /// Gets the name of the style.
        /// </summary>
        /// <returns>The style name.</returns>
        public override string ToString()
        {
            return styleName;
        }
    }
}
namespace DalmeTia.KennelKeeper.WebObjects.HTML
{
    using System;
    using System.Collections.Generic;
    using mshtml;

    /// <summary>
    /// Helper class to manage lists of HTMLObject-derived classes, with generic typing.
    /// </summary>
    /// <typeparam name="HTMLObjectType">The HTMLObject-derived type being managed.</typeparam>
    public class HTMLObjectList<HTMLObjectType> : IDisposable where HTMLObjectType : HTMLObject, new()
    {
        /// <summary>
        /// The list itself.
        /// </summary>
        protected List<HTMLObjectType> objectList;

        /// <summary>
        /// Parameterless constructor, initializes list only.
        /// </summary>
        public HTMLObjectList()
        {
            this.objectList = new List<HTMLObjectType>();
        }
        /// <summary>
        /// Constructor for getting an object's from an IHTMLElementCollection.
        /// </summary>
        /// <param name="elements">The collection of elements to be wrapped with HTMLObject-derived classes.</param>
        public HTMLObjectList(IHTMLElementCollection elements)
        {
            this.objectList = new List<HTMLObjectType>();

            // Null entries in the collection are skipped, so Length can be smaller than the
            // collection's own count.
            foreach (IHTMLElement element in elements)
            {
                if (element != null)
                {
                    HTMLObjectType o = new HTMLObjectType();
                    o.WrappedElement = element;
                    this.objectList.Add(o);
                }
            }
        }
        /// <summary>
        /// Constructor for using pre-constructed C# objects.
        /// </summary>
        /// <param name="objects">The pre-constructed HTMLObjects to be managed</param>
        public HTMLObjectList(List<HTMLObjectType> objects)
        {
            if (objects == null)
                this.objectList = new List<HTMLObjectType>();
            else
                this.objectList = objects;
        }
        /// <summary>
        /// Indexer to the list object
        /// </summary>
        /// <param name="index">The index in the collection</param>
        public HTMLObjectType this[int index]
        {
            get
            {
                HTMLObjectType returnObject = default(HTMLObjectType);
                int n = 0;
                foreach (HTMLObjectType o in this.objectList)
                {
                    // n counts every position, null or not, so an index refers to the same slot as
                    // in the underlying list. A null slot or an index out of range gives null
                    // instead of throwing.
                    if (o != null && n == index)
                    {
                        returnObject = o;
                        break;
                    }
                    ++n;
                }

                return returnObject;
            }
            set
            {
                int n = 0;
                foreach (HTMLObjectType o in this.objectList)
                {
                    if (o != null && n == index)
                    {
                        // Only a non-null slot at that position is replaced. An index out of
                        // range, or one pointing at a null slot, leaves the list unchanged, and
                        // nothing is appended.
                        this.objectList[n] = value;
                        break;
                    }
                    ++n;
                }
            }
        }
        /// <summary>
        /// Find an HTMLObject by it's name (id).
        /// </summary>
        /// <param name="name">The name (id) of the object to be located.</param>
        public HTMLObjectType this[string name]
        {
            get
            {
                HTMLObjectType returnObject = default(HTMLObjectType);
                foreach (HTMLObjectType o in this.objectList)
                {
                    // Here o.Name binds to HTMLObject.Name, the element id, even for wrapper types
                    // that declare their own Name with "new". So lookups by name compare the id,
                    // ignoring case, and the first match wins.
                    if (o != null && o.Name != null && o.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        returnObject = o;
                        break;
                    }
                }

                return returnObject;
            }
            set
            {
                foreach (HTMLObjectType o in this.objectList)
                {
                    if (o != null && o.Name != null && o.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The slot is found by IndexOf on the matched object, and only that one
                        // entry is replaced. When no id matches, the list is left unchanged.
                        this.objectList[this.objectList.IndexOf(o)] = value;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// The collection of managed HTMLObject-derived objects.
        /// </summary>
        public List<HTMLObjectType> List
        {
            get { return this.objectList; }
            set { this.objectList = value; }
        }
        /// <summary>
        /// Basic properties wrapping the Count property in our list.
        /// </summary>
        public int Length
        {
            get { return this.objectList.Count; }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Adds an object to the managed list
        /// </summary>
        /// <param name="obj">The HTMLObject-derived object to be added.</param>
        public void Add(HTMLObjectType obj)
        {
            // Null objects are never added, so the list built through Add holds no nulls.
            if (obj != null)
                this.objectList.Add(obj);
        }
        /// <summary>
        /// Remove's an object from the managed list
        /// </summary>
        /// <param name="obj">The HTMLObject-derived object to be removed.</param>
        public void Remove(HTMLObjectType obj)
        {
            if (obj != null)
                this.objectList.Remove(obj);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // After disposal the list is null, and any other member that reads it will throw.
            if (this.objectList != null)
            {
                this.objectList.Clear();
                this.objectList = null;
            }
        }

        #endregion
    }
}
namespace DalmeTia.KennelKeeper.WebObjects.CssParser
{

    /// <summary>
    /// Class exposing methods and structure for each CSS Attribute.
    /// </summary>
    public class CssAttribute
    {
        /// <summary>
        /// The name of the CSS attribute.
        /// </summary>
        public string attributeName;
        /// <summary>
        /// The "value" of the CSS attribute name.
        /// </summary>
        public string attributeValue;

        /// <summary>
        /// Constructor with no params.
        /// </summary>
        public CssAttribute()
        {
            attributeName = "";
            attributeValue = "";
        }
        /// <summary>
        /// Constructor with name and value params.
        /// </summary>
        public CssAttribute(string name, string value)
        {
            attributeName = name;
            attributeValue = value;
        }
        /// <summary>
        /// Gets the name of the attribute.
        /// </summary>
        /// <returns>The attribute name.</returns>
        public override string ToString()
        {
            return attributeName;
        }
    }
}
namespace DalmeTia.KennelKeeper.WebObjects.CssParser
{
    using System;
    using System.Collections.Generic;
    using mshtml;

    /// <summary>
    /// Class exposing methods and structure for the CSS style sheet.
    /// </summary>
    public class Css
    {
        /// <summary>
        /// The IHTMLStyleSheet member.
        /// </summary>
        public IHTMLStyleSheet css;
        /// <summary>
        /// The available styles for the style sheet.
        /// </summary>
        public List<CssStyle> styles;

        /// <summary>
        /// Constructor with no params.
        /// </summary>
        public Css()
        {
            css = null;
            styles = new List<CssStyle>();
        }
        /// <summary>
        /// Constructor wrapping an existing style sheet.
        /// </summary>
        public Css(IHTMLStyleSheet s)
        {
            css = s;
            styles = new List<CssStyle>();
            ParseCssStyles();
        }
        /// <summary>
        /// Gets the specified CssStyle from the style sheet
        /// </summary>
        /// <param name="styleName">The name of the style to get.</param>
        /// <returns>A CssStyle object that exposes the style name and a list of attributes.</returns>
        public CssStyle GetCssStyle(string styleName)
        {
            foreach (CssStyle s in styles)
            {
                // Unlike FindCssStyle, this match ignores case and never returns null; a missing
                // name gives a fresh empty style that is not added to the list.
                if (s.styleName.Equals(styleName, StringComparison.InvariantCultureIgnoreCase))
                    return s;
            }

            return new CssStyle();
        }
        /// <summary>
        /// Finds a style by its exact name.
        /// </summary>
        /// <param name="styleName">The name of the style to find.</param>
        /// <returns>The matching style, or null if there is none.</returns>
        public CssStyle FindCssStyle(string styleName)
        {
            CssStyle css = styles.Find
            (
                delegate(CssStyle s)
                {
                    // This is an exact, case-sensitive match, and it returns null when nothing
                    // matches.
                    return s.styleName == styleName;
                }
            );

            return css;
        }
        /// <summary>
        /// Parses the style sheet text into a list of styles.
        /// </summary>
        public void ParseCssStyles()
        {
            styles.Clear();

            // The whole sheet is re-read from the live style sheet on each call, and any style
            // objects from an earlier parse are dropped from the list.
            string rawText = css.cssText;

            // Strip formatting (makes indexing easier)
            rawText = rawText.Trim().Replace("\n", "").Replace("\r", "").Replace("\t", "");

            int currentIndex = 0;
            int endIndex = 0;

            do
            {
                currentIndex = 0;

                // Get Style Name First
                endIndex = rawText.IndexOf('{');
                // The text before the next '{' is the selector. When no '{' is left, parsing
                // stops, and whatever text remains is ignored.
                if (endIndex < 0)
                    return;
                string name = rawText.Substring(currentIndex, endIndex - currentIndex).Trim();
                // GetCssStyle gives an empty new style when the name is not known yet, which the
                // empty-name check below detects. A selector seen before returns the existing
                // object, and the new block is merged into it.
                CssStyle style = GetCssStyle(name);
                if (style.styleName == "" || style.styleName == null)
                    style.styleName = name;

                currentIndex = endIndex + 1;

                // Get Style Value Next
                endIndex = rawText.IndexOf('}');

                // A new style takes the block text, is parsed into attributes, and is added once.
                // A repeated selector instead has its block appended to styleText after ";\r", but
                // its attributes are not parsed again, so styleAttributes holds only the first
                // block's pairs.
                if (style.styleText == "" || style.styleText == null)
                {
                    style.styleText = rawText.Substring(currentIndex, endIndex - currentIndex).Trim();
                    style.ParseAttributes();
                    styles.Add(style);
                }
                else
                    style.styleText += ";\r" + rawText.Substring(currentIndex, endIndex - currentIndex).Trim();

                currentIndex = endIndex + 1;

                // The consumed selector and block are cut off, and the loop runs until no text is
                // left. For "p{color:red} h1{margin:0}" the first pass gives style p with
                // color:red and leaves "h1{margin:0}".
                rawText = rawText.Substring(currentIndex).Trim();
            }
            while (rawText.Length > 0);
        }
        /// <summary>
        /// Builds the style sheet text from the list of styles.
        /// </summary>
        public void AssembleCssText()
        {
            string text = "";

            foreach (CssStyle s in styles)
            {
                // Each style is written as its name, then "{", its text and "}" on separate lines,
                // and styles are joined by "\r\n". A single style "p" with text "color: red"
                // becomes "p\r{\rcolor: red\r}". The style text is written as stored, so changed
                // attributes only show here after AssembleStyleText has been called.
                string curr = s.styleName + "\r{\r" + s.styleText + "\r}";
                if (text != "")
                    text += "\r\n" + curr;
                else
                    text = curr;
            }

            // Writing cssText replaces the whole live style sheet with the rebuilt text.
            this.css.cssText = text;
        }
        /// <summary>
        /// Gets the text of the style sheet.
        /// </summary>
        /// <returns>The style sheet text.</returns>
        public override string ToString()
        {
            // This reads the live sheet, so it shows edits only after AssembleCssText has written
            // them back.
            return this.css.cssText;
        }
    }
}
