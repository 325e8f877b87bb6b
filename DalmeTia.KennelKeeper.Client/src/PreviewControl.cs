using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.WebObjects.CssParser;
using System.Drawing;
using System.IO;


namespace DalmeTia.KennelKeeper.Client
{
	/// <summary>
	/// Hosts webBrowser1 docked to fill the control; every DOM edit goes through _document, which
	/// points at this browser's page or, during file generation, at the page of a separately
	/// created browser.
	/// </summary>
	public class PreviewControl : UserControl
	{
		/// <summary>
		/// Prefixed by plain string concatenation to every loaded url, so it must already end with
		/// whatever separator those urls expect.
		/// </summary>
		private string _templateDirectory;
		/// <summary>
		/// Current DOM used by all update methods; set to null while Browse or BrowseFile waits for
		/// a page to load.
		/// </summary>
		HtmlDocument _document;
		/// <summary>
		/// Together with the two _save stylesheet fields, holds the preview state only between
		/// FileGenerationStart and FileGenerationEnd.
		/// </summary>
		HtmlDocument _saveDoc;
		Css _currentStyleSheet;
		/// <summary>
		/// A second, separately parsed copy of the same stylesheet that is never edited, so
		/// UpdateCSS can restore original values on "default-data".
		/// </summary>
		Css _origStyleSheet;
		Css _saveCurrentStyleSheet;
		Css _saveOrigStyleSheet;
		TemplateDataChanged _template;
        /// <summary>
        /// Switches link prefixes, menu link names, image paths and anchor rewriting from preview
        /// form to the form used in written files.
        /// </summary>
        bool _inFileGenerationMode;
        WebBrowser   _webBrowserForFileGeneration;
        /// <summary>
        /// Set by Backspace in WebBrowser_PreviewKeyDown; the next ordinary navigation is cancelled
        /// once and the flag is cleared.
        /// </summary>
        bool _skipNavigation;

		public PreviewControl()
		{
			InitializeComponent();
			
			_document = _saveDoc = null;
			_currentStyleSheet = null;
            _origStyleSheet = null;
            _webBrowserForFileGeneration = null;
            _inFileGenerationMode = false;
            _skipNavigation = false;
			
			// get event to send html data to be updated.
			_template = TemplateDataChanged.getInstance();
			_template.TemplateDataInfo += new EventHandler<TemplateEventArgs>( process_template_events);
		}

		/// <summary>
		/// Any EventType not listed below throws NotSupportedException, so a new event type must
		/// get its own case here.
		/// </summary>
		void process_template_events(object sender, TemplateEventArgs e)
		{
			switch (e.EType)
			{
				case EventType.Location:
					UpdateTemplateLocation(e.TemplateLoc);
					break;
				case EventType.Address:
					// During generation an address loads into a new hidden browser, so the visible
					// preview keeps its page.
					if ( _inFileGenerationMode)
						BrowseFile(e.Address);
					else
						Browse(e.Address);
					break;
                case EventType.FileGenerationStart:
                    _inFileGenerationMode = true;
                    // The preview document is kept aside, because generation loads pages into a
                    // separate browser and overwrites _document.
                    _saveDoc = _document;
                    _saveCurrentStyleSheet = _currentStyleSheet;
                    _saveOrigStyleSheet = _origStyleSheet;
                    break;
                case EventType.FileGenerationEnd:
                    // Must run before _document is restored, since it writes out the page loaded for
                    // generation.
                    GenerateFile(e.StreamType, e.DataStream);
                    _inFileGenerationMode = false;
                    if ( _webBrowserForFileGeneration != null)
                        _webBrowserForFileGeneration.Dispose();
                    _document = _saveDoc;
                    _currentStyleSheet = _saveCurrentStyleSheet;
                    _origStyleSheet = _saveOrigStyleSheet;
                    break;
				case EventType.Data:
					// For Css data, e.Id carries "section/attribute" rather than an element id.
					if (e.Element == ElementType.Css)
						UpdateCSS(e.Id, e.Data);
					else
						HandleHtmlDataEvents(e);
					break;
				default:
					throw new NotSupportedException();
			}
		}

        /// <summary>
        /// Writes either the current stylesheet text or the whole outer HTML of the loaded document
        /// into the stream, then flushes and rewinds it so the caller can read from the start. The
        /// writer is not disposed, so the stream stays open. For any other stream type nothing is
        /// written, but the flush and rewind still run. If the document is not an mshtml document,
        /// it returns before flushing or rewinding.
        /// </summary>
        void GenerateFile(FileStreamType streamType, Stream stream)
        {
            if ( stream == null)
            {
                return; // nothing to do
            }

            System.IO.StreamWriter sWriter = new System.IO.StreamWriter(stream);
            if (streamType == FileStreamType.StyleSheet)
            {
                // Needs a page with at least one stylesheet, because ProcessCSS leaves
                // _currentStyleSheet null otherwise.
                sWriter.WriteLine(_currentStyleSheet.ToString());
            }
            else if (streamType == FileStreamType.Html )
            {
                mshtml.HTMLDocument doc = _document.DomDocument as mshtml.HTMLDocument;
                if (doc == null)
                {
                    return;
                }
                // outerHTML reflects every DOM edit made by earlier data events, not the file as
                // it was loaded.
                sWriter.WriteLine(doc.documentElement.outerHTML);
            }
            sWriter.Flush();
            stream.Position = 0;
        }

		/// <summary>
		/// Creates a new browser on each call and sets its Url instead of using webBrowser1, then
		/// waits for the page before reparsing the stylesheet.
		/// </summary>
		void BrowseFile(string url)
		{
            _webBrowserForFileGeneration = new WebBrowser();
			_document = null;
			_webBrowserForFileGeneration.Url = new Uri(TemplateDirectory + url);
			
			// Wait while the document loads
			while (_webBrowserForFileGeneration.ReadyState != WebBrowserReadyState.Complete)
			{
				// DoEvents lets the browser load on the UI thread, and it also lets other queued
				// messages and events run before the page is complete.
				System.Windows.Forms.Application.DoEvents();
			}

            _document = _webBrowserForFileGeneration.Document;
			
			// get current style sheet
			ProcessCSS();
		}

		/// <summary>
		/// Finds or creates the element named by e.Id. If there is none, the event is dropped, even
		/// for the list types that write to other elements identified in their details objects.
		/// </summary>
		void HandleHtmlDataEvents(TemplateEventArgs e)
		{
			HtmlElement htmlElement = SetupHTMLElement(e);
			if (htmlElement == null)
				return;
			
			switch (e.Element)
			{
				case ElementType.HtmlText:
				case ElementType.DogBkGround:
				case ElementType.DogSireAndDam:
				case ElementType.DogOther:
                    if (e.DataFormat == DataType.Html)
					{
						htmlElement.InnerHtml = e.Data;
						// now make sure all links are by updated with current identifies.
						mshtml.IHTMLDocument3 doc3 = htmlElement.Document.DomDocument as mshtml.IHTMLDocument3;
						if ( doc3 != null)
						{
							mshtml.IHTMLElementCollection col =  doc3.getElementsByTagName( "a");
							foreach (mshtml.IHTMLAnchorElement anchor in col)
							{
								if (anchor != null)
									if (anchor.href != null)
									{
										anchor.href = anchor.href.Replace("/#", "#");
										anchor.href = anchor.href.Replace("/\">", "\">");
										if ( _inFileGenerationMode)
										{
											anchor.href = anchor.href.Replace("internal://", "");
											anchor.href = anchor.href.Replace(".html/", ".html");
                                            if (anchor.href.ToLowerInvariant().Contains("file://"))
                                            {
                                                anchor.href = "#";
                                            }
										}
									}
							}
						}
					}
                    else
					{
						// Plain data goes through InnerText, so any markup in it is shown as text.
						htmlElement.InnerText = e.Data;
					}
					break;
				
				case ElementType.HtmlTitle:
					// The title is set on the document through mshtml; the found element itself is
					// not changed.
					mshtml.IHTMLDocument2 iDoc = htmlElement.Document.DomDocument as mshtml.IHTMLDocument2;
					if ( iDoc != null)
					   iDoc.title = e.Data;
					break;

				case ElementType.MenuLinkCreation:
					htmlElement.SetAttribute("HREF", SetupLinkIdentifier() + UpdateMenuLink(e.Data));
					break;

				case ElementType.DogHyperLink:
					// Cleared first so repeated events leave one link instead of appending more.
					htmlElement.InnerHtml = string.Empty;
					htmlElement.AppendChild(CreateHtmlLinkElement(e));
					break;

				case ElementType.DogImage:
					htmlElement.SetAttribute("src", "");	// set empty so that it reloads when file changes.
					htmlElement.SetAttribute("src", e.Data);
					break;
					
				case ElementType.DogImageEmpty:
					htmlElement.SetAttribute("src", "");
					// A zero width hides the image slot without removing the element.
					htmlElement.SetAttribute("width", "0");
					break;

				case ElementType.DogImages:
					DisplayDogImages (htmlElement, e.DogImageWebsiteDetails);
					break;

				case ElementType.DogList:
					// The list is written to the ids in e.DogListWebsiteDetails; htmlElement only
					// decides whether the event is handled.
					PopulateDogListForMenuCategory (e.BasicDogInfoList, e.DogListWebsiteDetails);
					break;
					
				// Display for "ALL" generation with NON Menu Category.
				case ElementType.DogMultipleCategoryList:
					PopulateDogListForMultipleCategory (htmlElement, e.DogFormat);
					break;
					
				case ElementType.DogList2:
					PopulateDogList (e.BasicDogInfoList, e.DogListWebsiteDetails);
					break;

				case ElementType.DogFamilies:
					PopulateDogs (e.BasicDogInfoList, e.DogListWebsiteDetails, "Offspring: ");
					break;

				case ElementType.DogAncestors:
					PopulateDogs (e.BasicDogInfoList, e.DogListWebsiteDetails, "Parents: ");
					break;
				
				case ElementType.CategoryListCurrent:
					SetCategoryAsCurrent(htmlElement, e.Data);
					break;

				case ElementType.CustomId:                    
                    htmlElement.Id = e.Data;
					break;
                
                case ElementType.OnloadOnUnLoad:
                    // Example: "init#a#b" calls script "init" with arguments "a" and "b"; data
                    // without '#' calls the whole string with no arguments.
                    string [] dataArray = e.Data.Split('#');
                    if (dataArray.Length > 1)
                    {
                        object[] parameters = new object[dataArray.Length - 1];
                        for (int i = 0; i < dataArray.Length - 1; i++)
                        {
                            parameters[i] = dataArray[i+1];
                        }
                        _document.InvokeScript(dataArray[0], parameters);
                    }
                    else
                    {
                        _document.InvokeScript(e.Data);
                    }
                    break;
					
				default:
					break;
			}
		}

		/// <summary>
		/// Marks only the first direct child whose inner HTML contains data; the match is by
		/// substring, so "Dog" also matches "Dogs". "className" is the mshtml property name for the
		/// class attribute.
		/// </summary>
		static void SetCategoryAsCurrent(HtmlElement element, string data)
		{
			foreach (HtmlElement child in element.Children)
			{
				if (child.InnerHtml.Contains(data))
				{
					child.SetAttribute("className", "current");
					break;
				}
			}
		}

		/// <summary>
		/// Empties the container named by ParentID, then adds one item per
		/// "count^identity^file?path^width^height[^script]" entry, shaped by ImageWebFormatStyle.
		/// An entry with fewer than five fields throws. htmlElement is written only for the ACTIVE
		/// entry in NumberPaging style.
		/// </summary>
		void DisplayDogImages(HtmlElement htmlElement, DogImageWebsiteInfo dogImageDetails)
		{
			HtmlElement divElement = _document.GetElementById(dogImageDetails.ParentID);
			string href = SetupLinkIdentifier();

			if (divElement != null)
			{
				divElement.InnerText ="";
				if ( dogImageDetails.DogImagesList.Count > 0)
				{
					foreach (string line in dogImageDetails.DogImagesList)
					{
                        HtmlElement imagesElement = null;
						string[] infoArray = line.Split('^');
						string numOfPictures = infoArray[0];
						string identity = infoArray[1];
                        string htmlFileName = infoArray[2];
                        // Takes the part after '?'; with no '?', IndexOf gives -1 and the whole
                        // string is kept, e.g. "dog?C:\T\a.jpg" gives "C:\T\a.jpg".
                        string fileName = htmlFileName.Substring(htmlFileName.IndexOf("?") + 1);
						string width = infoArray[3];
						string height = infoArray[4];
                        string updateCode = infoArray.Length > 5 ? infoArray[5] : string.Empty;
                        
                        // Temp images get their real size read from the file, and the name is cut
                        // by the temp path's length, so the temp path must sit at the start of
                        // fileName. Example: temp "C:\T\" and "C:\T\img\a.jpg" give "img\a.jpg".
                        if (_inFileGenerationMode && fileName.IndexOf(Path.GetTempPath()) >= 0)
                        {
                            System.Drawing.Image image = Image.FromFile(fileName);
                            height = image.Height.ToString();
                            width = image.Width.ToString();
                            image.Dispose();
                            fileName = fileName.Substring(Path.GetTempPath().Length);
                        }

						// now update href for link
						if (dogImageDetails.ImageWebFormatStyle == HTMLFormatType.NumberPaging)
						{
							// The ACTIVE entry is the picture being shown: the main image is
							// reloaded and its number appears in an unlinked span with class
							// "active".
							if ( identity.Equals("ACTIVE"))
							{
                                htmlElement.SetAttribute("src", "");
                                htmlElement.SetAttribute("src", fileName);
                                htmlElement.SetAttribute("width", width);
                                imagesElement = _document.CreateElement("SPAN");
                                mshtml.HTMLSpanElementClass span = imagesElement.DomElement as mshtml.HTMLSpanElementClass;
                                if (span != null)
                                    span.className = "active";
                                imagesElement.InnerText = numOfPictures;
							}
							else
							{
                                if (_inFileGenerationMode)
                                {
                                    // Generated page names: for "dog7?x", number 1 gives
                                    // "dog7.html" and number 3 gives "dog7-2.html".
                                    int num = int.Parse(numOfPictures);
                                    htmlFileName = htmlFileName.Substring(0, htmlFileName.IndexOf("?"));
                                    if ( num > 1)
                                        htmlFileName = string.Format("{0}-{1}.html", htmlFileName, num-1);
                                    else
                                        htmlFileName = string.Format("{0}.html", htmlFileName);
                                }
                                else
                                {
                                    // Preview form keeps the query, e.g. "dog7?x" becomes
                                    // "dog7.html?x", which WebBrowser_Navigating later unescapes
                                    // into PreviewEventArgs.Data.
                                    htmlFileName = htmlFileName.Insert(htmlFileName.IndexOf("?"), ".html");
                                }
								imagesElement = _document.CreateElement("A");
								// The "GUID." prefix means WebBrowser_Navigating parses the name
								// before ".html" as a Guid, so in preview that name must be a Guid
								// string.
								imagesElement.SetAttribute("HREF", href + "GUID." + htmlFileName);
								imagesElement.InnerText = numOfPictures;
							}
							divElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, imagesElement);
						}
						else if (dogImageDetails.ImageWebFormatStyle == HTMLFormatType.Div)
						{
							imagesElement = _document.CreateElement("DIV");
							imagesElement.Id = identity;
							HtmlElement img = _document.CreateElement("img");
                            img.SetAttribute("src", fileName);
							// Empty width or height is left off so the browser uses the image's
							// own size.
							if (width != string.Empty)
								img.SetAttribute("width", width);
							if (height != string.Empty)
								img.SetAttribute("height", height);
							imagesElement.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, img);
							divElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, imagesElement);
						}
						else if (dogImageDetails.ImageWebFormatStyle == HTMLFormatType.ImageList)
						{
							imagesElement = _document.CreateElement("LI");
							HtmlElement img = _document.CreateElement("img");
							img.SetAttribute("src", fileName);
							if (width != string.Empty)
								img.SetAttribute("width", width);
							if (height != string.Empty)
								img.SetAttribute("height", height);
							imagesElement.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, img);
							divElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, imagesElement);
						}
						else if (dogImageDetails.ImageWebFormatStyle == HTMLFormatType.AppendBeforeReg)
						{
							HtmlElement img = _document.CreateElement("img");
							img.SetAttribute("src", fileName);
							if (width != string.Empty)
								img.SetAttribute("width", width);
							if (height != string.Empty)
								img.SetAttribute("height", height);
							img.Style = "border-width:10px;border-color:#ffffff;border-style:solid;";
							
							divElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, img);
						}
                        // Per-entry scripts run only in preview, never while generating files.
                        if (!_inFileGenerationMode && !string.IsNullOrEmpty(updateCode))
                        {
                            _document.InvokeScript(updateCode);
                        }
					}
				}
			}
		}

		/// <summary>
		/// Maps an element type to a tag, with DIV as the default, sets the class when one is left,
		/// and fills some types with children. For DogParentCategory, id is a count and className a
		/// slideshow argument. Example: id "3" and class "cat" give a UL of three links "#0" to
		/// "#2" with texts 1 to 3, the first with class "selected", each calling slideshow(cat,i)
		/// unquoted.
		/// </summary>
		HtmlElement CreateNewHTMLElementWithClass(ElementType elType, string id, string className)
		{
			string elementType = "DIV";
			string localId = id;
			string localClass = className;

			switch (elType)
			{
				case ElementType.HtmlText:
					elementType = "H1";
					break;

				case ElementType.DogBkGround:
					elementType = "P";
					break;

				case ElementType.DogFamilies:
				case ElementType.DogAncestors:
					elementType = "P";
					// The outer P keeps no id; the id instead suffixes the inner span ids, e.g.
					// "7" gives "parTitle7" and "parents7".
					localId = "";
					break;
					
				case ElementType.DogImageHeadings:
					elementType = "DIV";
					break;

				case ElementType.DogParentCategory:
				{
					elementType = "UL";
					localId = localClass = "";
				}
				break;

			}
			
			HtmlElement child = CreateNewHTMLElement(elementType, localId);
			if (!string.IsNullOrEmpty(localClass))
			{
				child.SetAttribute("className", localClass);
			}

			if (elType == ElementType.DogAncestors)
			{
				CreateSpanElements(ref child, "parTitle" + id, "parents" + id);
			}
			else if (elType == ElementType.DogFamilies)
			{
				CreateSpanElements(ref child, "offTitle" + id, "offsprings" + id);
			}
			else if (elType == ElementType.DogParentCategory)
			{
				string catName = className;
				int number = int.Parse(id);
				for ( int i=0; i<number; ++i)
				{
					HtmlElement liItem = CreateNewHTMLElement("LI", "");
					HtmlElement href = CreateNewHTMLElement("A", "");
					href.SetAttribute("HREF", "#" + i.ToString());
					href.SetAttribute("className", i == 0 ? "selected" : "");
					href.InnerText = (i+1).ToString();
					href.SetAttribute ("onclick", string.Format ("slideshow({0},{1});return false;",catName,i.ToString()));
					liItem.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, href);
					child.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, liItem);
					liItem.InnerHtml = liItem.InnerHtml;
				}
			}
			return child;
		}

		/// <summary>
		/// Appends two empty SPANs, title first and then list, at the end of htmlElement.
		/// </summary>
		void CreateSpanElements (ref HtmlElement htmlElement, string titleId, string listId)
		{
			HtmlElement titleElement = CreateNewHTMLElement("SPAN", titleId);
			HtmlElement listElement = CreateNewHTMLElement("SPAN", listId);
			htmlElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, titleElement);
			htmlElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, listElement);
		}
		
		/// <summary>
		/// A null or empty id leaves the new element without an id.
		/// </summary>
		HtmlElement CreateNewHTMLElement(string elementTag, string id)
		{
			HtmlElement child = _document.CreateElement(elementTag);
			if (!string.IsNullOrEmpty(id))
			{
				child.Id = id;
			}
			return child;
		}

		/// <summary>
		/// An element is created only when the lookup fails and e.CreateHTMLElement is set, and it
		/// is inserted as the first child of the parent area element, which must exist. HtmlTitle,
		/// MenuLinkCreation, DogImage, DogImageEmpty and unlisted types create nothing, so a
		/// missing element returns null.
		/// </summary>
		HtmlElement SetupHTMLElement(TemplateEventArgs e)
		{
			HtmlElement child = _document.GetElementById(e.Id);
			
			if ((child == null) && e.CreateHTMLElement)
			{
                HtmlElement parent = _document.GetElementById(e.CreateHTMLElementParentArea);
                switch (e.Element)
                {
                    case ElementType.HtmlTitle:
                    case ElementType.MenuLinkCreation:
                        break;
                    case ElementType.HtmlText:
                        child = CreateNewHTMLElement("H1", e.Id);
                        parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                        break;
                    case ElementType.DogBkGround:
                        if (e.ParentHTMLElementType == ElementType.DogImageHeadings)
                        {
                            // A background paragraph under image headings gets its own DIV
                            // wrapper, named by ParentHTMLElementId.
                            HtmlElement imagesElement = CreateNewHTMLElement("DIV", e.ParentHTMLElementId);

                            child = CreateNewHTMLElement("P", e.Id);
                            imagesElement.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                            parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, imagesElement);
                        }
                        else
                        {
                            child = CreateNewHTMLElement("P", e.Id);
                            parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                        }
                        break;

                    case ElementType.CategoryList:
                        child = CreateNewHTMLElement("UL", e.Id);
                        parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                        break;
                    case ElementType.DogImage:
                    case ElementType.DogImageEmpty:
                        break;
                    case ElementType.DogOther:
                        child = CreateNewHTMLElement("SPAN", e.Id);
                        parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                        break;

                    case ElementType.DogImageHeadings:
                        child = CreateNewHTMLElement("DIV", e.Id);
                        parent.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, child);
                        break;
                    default:
                        break;
                }
			}
			return child;
		}

		HtmlElement CreateHtmlLinkElement(TemplateEventArgs e)
		{
			HtmlElement linkElement;
			
			// get link information, link postfix, link type and link text
			string href = SetupLinkIdentifier();
			// An unmatched link type keeps "NONE.", a prefix that WebBrowser_Navigating does not
			// accept and answers with NotSupportedException.
			string linkIdentifer = "NONE.";
			string htmlText = e.Data.Substring(0, e.Data.IndexOf(":"));
			string specialIdText = e.Data.Substring(htmlText.Length+1);

			switch (e.TypeOfLink)
			{
				case LinkType.FromCategoryId:
					linkIdentifer = "CATG.";
					break;
				case LinkType.FromPedigreeId:
					linkIdentifer = "PEDIG.";
					break;
				case LinkType.FromGuidId:
					 linkIdentifer = "GUID.";
					break;
				default:
					break;
			}

			// create href portion based on type and add to existing tag
			// add to full tag and return to appear on content page
			HtmlElement child = _document.CreateElement("A");
			
            string[] ids = specialIdText.Split('#');
            if (ids.Length > 1)
            {
                child.SetAttribute("HREF", href + linkIdentifer + ids[0] + ".html#" + ids[1]);
            }
            else
            {
                child.SetAttribute("HREF", href + linkIdentifer + specialIdText + ".html");
            }
			child.InnerText = htmlText;

			linkElement = child;
			// Normal wraps the anchor in a span and Strong in a strong element; any other style
			// returns the bare anchor.
			switch (e.StyleOfLink)
			{
				case LinkStyle.Normal:
					{
						HtmlElement span = _document.CreateElement("span");
						span.AppendChild(child);
						linkElement = span;
					}
					break;
				case LinkStyle.Strong:
					{
						HtmlElement strong = _document.CreateElement("strong");
						strong.AppendChild(child);
						linkElement = strong;
					}
					break;
				default:
					break;
			}
			
			return linkElement;
		}

		string UpdateMenuLink (string origMenuLink)
		{
			string idxpage = "MENU.index";
			if ( _inFileGenerationMode)
			{
				if (origMenuLink.StartsWith (idxpage, StringComparison.InvariantCultureIgnoreCase))
				{
					return "index" + origMenuLink.Substring (idxpage.Length);
				}
			}
			return origMenuLink;
		}

		string SetupLinkIdentifier()
		{
            if (!_inFileGenerationMode)
			    return "internal://";
            else
                return string.Empty;
		}

		/// <summary>
		/// Sets the title to sFamily when the list has entries and clears it otherwise. In List
		/// format the container is the child at DogListCollectionNum of the DogListId element and
		/// items are LIs; other formats write SPANs into that element itself. Sentence format puts
		/// ", " between items but not after the last, e.g. A, B, C.
		/// </summary>
		void PopulateDogs(List<BasicDogInfoContainer> oList, DogListWebsiteInfo dListDetails, string sFamily)
		{
			HtmlElement     NodeDesc, child, span, list, htmlTitleElement;
			string          nodeType = string.Empty;
            string          href = SetupLinkIdentifier();

			htmlTitleElement = _document.GetElementById(dListDetails.TitleId);
			NodeDesc = _document.GetElementById(dListDetails.DogListId);
			
			if (oList.Count > 0)
			{
				htmlTitleElement.InnerText = sFamily;
			}
			else
			{
                htmlTitleElement.InnerText = null;
				
			}

			if (dListDetails.FormatType == HTMLFormatType.List)
			{
				try
				{
					HtmlElementCollection children = NodeDesc.Children;
					list = children[dListDetails.DogListCollectionNum];
					nodeType = "LI";
				}
				catch (ArgumentOutOfRangeException)
				{
					return;
				}
			}
			else
			{
				list = NodeDesc;
				nodeType = "SPAN";
			}
			
			// delete anything thats in there
			list.InnerText = null;
			
			int k = 1;
			foreach (BasicDogInfoContainer info in oList)
			{
				child = _document.CreateElement(nodeType);
				if (info.createLink)
				{
					string linkName = string.Empty;
					// Example: id "abc#def" gives "GUID.abc.html#def"; entries with createLink
					// false become unlinked spans.
					string[] ids = info.id.Split('#');
					if (ids.Length > 1)
					    linkName = href + "GUID." + ids[0] + ".html#" + ids[1];
					else
					    linkName = href + "GUID." + info.id + ".html";
					span = _document.CreateElement("A");
					span.SetAttribute("HREF", linkName);
				}
				else
				{
					span = _document.CreateElement("SPAN");
				}
	
				span.InnerText = info.regName;
				child.AppendChild(span);
				list.AppendChild(child);

				if ((oList.Count > 1) && (k < oList.Count) &&
					(dListDetails.FormatType == HTMLFormatType.Sentence))
				{
					HtmlElement separator = _document.CreateElement("SPAN");
					separator.InnerText = ", ";
					list.AppendChild(separator);
				}
				k++;
			}
		}
		
		/// <summary>
		/// Returns on an empty list or a negative collection number. When the node has children,
		/// the child at DogListCollectionNum is emptied and used; otherwise items go into the node
		/// itself. Clearing the node for category links first means it has no children, so the node
		/// itself is used.
		/// </summary>
		void PopulateDogList(List<BasicDogInfoContainer> dList, DogListWebsiteInfo dListInfo)
		{
			HtmlElement NodeDesc, child, span, list;
			int recordSelector = 0;
            string href = SetupLinkIdentifier();

			if ((dList.Count == 0) || (dListInfo.DogListCollectionNum < 0))
			{
				return;
			}

			NodeDesc = _document.GetElementById(dListInfo.DogListId);

			// HACK: so that always visible if previously hidden.
			NodeDesc.Style = string.Empty;

			// Do other special handling
			if (dListInfo.SpecialLinkType == LinkType.FromCategoryId)
			{
				NodeDesc.InnerText = null;
			}

			HtmlElementCollection children = NodeDesc.Children;
			if (children.Count > 0)
			{
				list = children[dListInfo.DogListCollectionNum];
				list.InnerText = null;
			}
			else
			{
				list = NodeDesc;
			}

			//0 would be the selected item on list
			if (dListInfo.SelectedDogIndex >= 0 && dListInfo.TreatSelectedItemDifferent)
			{
				child = _document.CreateElement("LI");
				child.Id = "select";
				child.InnerText = dList[0].regName;
				list.AppendChild(child);
				recordSelector = 1;
			}

			for (int i = recordSelector; i < dList.Count; i++)
			{
				string linkIdentifier = string.Empty;

				// Append href link identifier.
				switch (dListInfo.SpecialLinkType)
				{
					case LinkType.FromGuidId:
						linkIdentifier = "GUID.";
						break;
					case LinkType.FromCategoryId:
						linkIdentifier = "CATG.";
						break;
					default:
						break;
				}

				string linkName = href + linkIdentifier + dList[i].id + ".html";
				child = _document.CreateElement("LI");
				span = _document.CreateElement("A");
				span.SetAttribute("HREF", linkName);
				span.InnerText = dList[i].regName;
				child.AppendChild(span);
				list.AppendChild(child);
			}
		}

		/// <summary>
		/// Like PopulateDogList, but it always writes into the DogListId element itself, clearing
		/// it only when it has children. Each entry is an LI holding an H4 name and a paragraph
		/// with a "View Details" link of class "morelink".
		/// </summary>
		void PopulateDogListForMenuCategory(List<BasicDogInfoContainer> dList, DogListWebsiteInfo dListInfo)
		{
			HtmlElement NodeDesc, child, span, list, heading, para;
			int recordSelector = 0;
            string href = SetupLinkIdentifier();

			if ((dList.Count == 0) || (dListInfo.DogListCollectionNum < 0))
			{
				return;
			}

			NodeDesc = _document.GetElementById(dListInfo.DogListId);

			if (NodeDesc.Children.Count > 0)
			{
				NodeDesc.InnerText = null;
			}
			list = NodeDesc;

			//0 would be the selected item on list
			if (dListInfo.SelectedDogIndex >= 0 && dListInfo.TreatSelectedItemDifferent)
			{
				child = _document.CreateElement("LI");
				child.Id = "select";
				child.InnerText = dList[0].regName;
				list.AppendChild(child);
				recordSelector = 1;
			}

            for (int i = recordSelector; i < dList.Count; i++)
            {
                string linkIdentifier = string.Empty;
                // Append href link identifier.
                switch (dListInfo.SpecialLinkType)
                {
                    case LinkType.FromGuidId:
                        linkIdentifier = "GUID.";
                        break;
                    case LinkType.FromCategoryId:
                        linkIdentifier = "CATG.";
                        break;
                    default:
                        break;
                }

				// details link
                string linkName = href + linkIdentifier + dList[i].id + ".html";
                heading = _document.CreateElement("H4");
                heading.InnerText = dList[i].regName;
				para = _document.CreateElement ("P");
                span = _document.CreateElement("A");
                span.SetAttribute("HREF", linkName);
                span.InnerText = "View Details";
				span.SetAttribute("className","morelink");
				para.AppendChild(span);
                child = _document.CreateElement("LI");
                child.AppendChild(heading);
                child.AppendChild(para);
                list.AppendChild(child);
            }
		}
		
		/// <summary>
		/// With no container list, clears the main element and appends one element per format
		/// entry. Otherwise it builds one element per container, puts every format entry into
		/// container 2, nests containers 2 onward in 1 and 1 in 0, and appends 0 without clearing
		/// the main element. Example: containers A, B, C, D give main &gt; A &gt; B &gt; (C, D),
		/// with every format entry inside C. At least three containers are needed, and the first
		/// three must be HtmlElementFormat entries.
		/// </summary>
		void PopulateDogListForMultipleCategory(HtmlElement htmlMainElement, HtmlDogFormat dogFormat)
		{
			if (dogFormat.OrderedParentContainerNames == null ||
				dogFormat.OrderedParentContainerNames.Count == 0)
			{
				// doesn't have multiple categories (but has been triggered based on first button encountered)
				htmlMainElement.InnerHtml = string.Empty;
				
				foreach (HtmlElementFormat htmlElement in dogFormat.DogElementFormat)
				{
					HtmlElement child = CreateNewHTMLElementWithClass(htmlElement.HtmlElementType, 
                                                            htmlElement.HtmlElementId, htmlElement.HtmlElementClass);
					htmlMainElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, child);
				}
			}
			else
			{
				// has multiple categories, internal default categories, like heading, bkground and dropdown cannot be overwritten
				HtmlElement[] elements = new HtmlElement[dogFormat.OrderedParentContainerNames.Count];
				for (int i = 0; i < dogFormat.OrderedParentContainerNames.Count; ++i)
				{
                    HtmlElementFormat htmlElement = dogFormat.OrderedParentContainerNames[i] as HtmlElementFormat;
                    if (htmlElement != null)
                    {
                        elements[i] = CreateNewHTMLElementWithClass(htmlElement.HtmlElementType,
                                                    htmlElement.HtmlElementId, htmlElement.HtmlElementClass);
                    }
				}
	
				foreach (HtmlElementFormat htmlElement in dogFormat.DogElementFormat)
				{
					HtmlElement child = CreateNewHTMLElementWithClass(htmlElement.HtmlElementType, 
                                                            htmlElement.HtmlElementId, htmlElement.HtmlElementClass);
					elements[2].InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, child);
				}
	
				for (int i = 2; i < dogFormat.OrderedParentContainerNames.Count; ++i)
				{
						elements[1].InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, elements[i]);
				}

				elements[0].InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, elements[1]);
				htmlMainElement.InsertAdjacentElement(HtmlElementInsertionOrientation.BeforeEnd, elements[0]);
			}
		}
		
		/// <summary>
		/// Only stores the directory; it takes effect at the next Browse or BrowseFile.
		/// </summary>
		public void UpdateTemplateLocation(string tLoc)
		{
			TemplateDirectory = tLoc;
		}

		string TemplateDirectory
		{
			get { return _templateDirectory; }
			set { _templateDirectory = value;}
		}

		/// <summary>
		/// Each load reparses the stylesheet into new Css objects, so edits made through UpdateCSS
		/// apply to the new page's sheet from then on.
		/// </summary>
		void Browse(string url)
		{
			// _document is assigned only after the wait returns.
			_document = null;
			if (webBrowser1 == null)
				return;
			webBrowser1.Navigate(TemplateDirectory + url);
			
			// Wait while the document loads
			HtmlUtilities.WaitForBrowserToBeReady(webBrowser1);

			_document = webBrowser1.Document;
			
			// get current style sheet
			ProcessCSS();
		}

		private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if ( e.Url.Scheme.Equals( "internal", StringComparison.InvariantCultureIgnoreCase))
			{
				if (webBrowser1 == null)
					return;
				// prevent navigation
				_skipNavigation = false;
				e.Cancel = true;
				webBrowser1.Stop();
				string link = e.Url.Host;
				string fragment = e.Url.Fragment;
				string prefix = link.Substring(0, link.IndexOf("."));
				link = link.Substring(prefix.Length + 1);
				link = link.Substring(0, link.IndexOf("."));
				PreviewEventArgs p = new PreviewEventArgs();
				if (prefix.Equals("CATG", StringComparison.InvariantCultureIgnoreCase))
				{
					p.LType = LinkType.FromCategoryId;
					p.GUID = new Guid(link);
				}
				else if (prefix.Equals("GUID", StringComparison.InvariantCultureIgnoreCase))
				{
					p.LType = LinkType.FromGuidId;
					p.GUID = new Guid(link);
					p.Data = Uri.UnescapeDataString(e.Url.Query);
                    if (!string.IsNullOrEmpty(fragment))
	                {
	                    string anchorLink = fragment.Substring(1); 
		                p.AnchorGUID = new Guid(anchorLink);
	                }
				}
				else if (prefix.Equals("CLST", StringComparison.InvariantCultureIgnoreCase))
				{
					p.LType = LinkType.FromCategoryName;
					p.Data = link;
				}
				else if (prefix.Equals("MENU", StringComparison.InvariantCultureIgnoreCase))
				{
					p.LType = LinkType.Menu;
					p.Data = link;
				}
				else if (prefix.Equals("PEDIG", StringComparison.InvariantCultureIgnoreCase))
				{
					p.LType = LinkType.FromPedigreeId;
					p.GUID = new Guid(link);
				}
				else
				{
					throw new NotSupportedException();
				}
				PreviewController.FirePreviewEvent(this, p);
				return;
			}
			// Cancels exactly one ordinary navigation after Backspace, so the preview stays on the
			// loaded page.
			if (_skipNavigation)
			{
				_skipNavigation = false;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Only the first stylesheet (index 0) is used, parsed twice into independent objects: one
		/// is edited and one keeps the original values. With no stylesheets both are null and
		/// UpdateCSS ignores events; a non-mshtml document leaves the previous objects in place.
		/// </summary>
		void ProcessCSS()
		{
			mshtml.HTMLDocument hDoc = _document.DomDocument as mshtml.HTMLDocument;
			if (hDoc == null)
			{
				return;
			}

			if (hDoc.styleSheets.length == 0)
			{
				_origStyleSheet = _currentStyleSheet = null;
				return;
			}
			
			// The mshtml item call takes the index by ref as an object, so it is boxed here.
			object idx = 0;
			mshtml.IHTMLStyleSheet iSheet = hDoc.styleSheets.item(ref idx) as mshtml.IHTMLStyleSheet;
			_currentStyleSheet = new Css(iSheet);
			_origStyleSheet = new Css(iSheet);
		}

		/// <summary>
		/// cssInfo is "section/attribute", e.g. "body/color" gives section "body" and attribute
		/// "color"; both must exist in the sheet. "default-data" copies the value from the original
		/// sheet. The style text and then the whole sheet text are rebuilt so the change is in the
		/// text.
		/// </summary>
		void UpdateCSS(string cssInfo, string data)
		{
			if (_currentStyleSheet == null)
				return;
			
			string sectionName = cssInfo.Substring(0, cssInfo.IndexOf("/"));
			string attrib = cssInfo.Substring(sectionName.Length + 1);
			
			if (data.Equals("default-data", StringComparison.InvariantCultureIgnoreCase))
			{
				// special case, get the original style sheet
				CssStyle oItem = _origStyleSheet.GetCssStyle(sectionName);
				data = oItem.FindAttribute(attrib).attributeValue;
			}
			
			CssStyle item = _currentStyleSheet.GetCssStyle(sectionName);
			item.FindAttribute(attrib).attributeValue = data;
			item.AssembleStyleText();
			_currentStyleSheet.AssembleCssText();
		}
		
		/// <summary>
		/// Backspace sets the flag only when the browser has history to go back to.
		/// </summary>
		private void WebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if ( ((WebBrowser)sender).CanGoBack)
            {
                if (e.KeyCode == Keys.Back)
                {
                    _skipNavigation = true;
                }
            }
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private WebBrowser webBrowser1;

		/// <summary>
		/// Only the components container is disposed here; webBrowser1 is in Controls and is
		/// disposed by the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The browser fills the control with drag-and-drop, context menu and shortcuts turned off.
		/// Navigating and PreviewKeyDown are wired here, which is how internal links and Backspace
		/// are intercepted.
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser1 = new WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.AllowWebBrowserDrop = false;
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(150, 150);
			this.webBrowser1.TabIndex = 2;
			this.webBrowser1.WebBrowserShortcutsEnabled = false;
			this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebBrowser_Navigating);
			this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.WebBrowser_PreviewKeyDown);
			// 
			// PreviewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser1);
			this.Name = "PreviewControl";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
