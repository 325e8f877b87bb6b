using System;
using System.IO;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// The one channel from page handlers and bindings to the preview: each call fills a
	/// TemplateEventArgs and raises TemplateDataInfo with it, on the caller's thread.
	/// </summary>
	public class TemplateDataChanged
	{
		private static readonly TemplateDataChanged _instance = new TemplateDataChanged();
		private TemplateEventArgs _parameters = new TemplateEventArgs();

		private TemplateDataChanged()
		{
		}

		public static TemplateDataChanged getInstance()
		{
			return _instance;
		}

		public event EventHandler<TemplateEventArgs> TemplateDataInfo;

		/// <summary>
		/// The parameters of the next event; TemplateInfoChanged sends them.
		/// </summary>
		public TemplateEventArgs UpdateWebPageParameters
		{
			get { return _parameters; }
		}

		/// <summary>
		/// Sends the parameters filled so far and starts afresh for the next event.
		/// </summary>
		public void TemplateInfoChanged()
		{
			TemplateEventArgs e = _parameters;
			_parameters = new TemplateEventArgs();
			Utility.FireEvent(TemplateDataInfo, this, e);
		}

		/// <summary>
		/// The folder the template's pages are in; page addresses are relative to it.
		/// </summary>
		public void UpdateTemplateLocation(string templateDirectory)
		{
			_parameters.TemplateLoc = templateDirectory;
			TemplateInfoChanged();
		}

		/// <summary>
		/// Shows a page of the template folder.
		/// </summary>
		public void GoToUrl(string page)
		{
			_parameters.Address = page;
			TemplateInfoChanged();
		}

		public void UpdateWebSite(ElementType element, string id, string data)
		{
			_parameters.Element = element;
			_parameters.Id = id;
			_parameters.Data = data;
			TemplateInfoChanged();
		}

		public void UpdateWebSite(ElementType element, string id, string data, LinkType linkType, LinkStyle linkStyle)
		{
			_parameters.TypeOfLink = linkType;
			_parameters.StyleOfLink = linkStyle;
			UpdateWebSite(element, id, data);
		}

		/// <summary>
		/// Lays out a dog's elements; a missing element is created in parentId when createElement
		/// is set.
		/// </summary>
		public void UpdateWebSite(ElementType element, string id, HtmlDogFormat dogFormat, bool createElement, string parentId)
		{
			_parameters.DogFormat = dogFormat;
			_parameters.CreateHTMLElement = createElement;
			_parameters.CreateHTMLElementParentArea = parentId;
			UpdateWebSite(element, id, (string)null);
		}

		/// <summary>
		/// Writes data as text or markup; a missing element is created in parentArea when
		/// createElement is set, inside a parentType element named parentId where one is given.
		/// </summary>
		public void UpdateWebSite(ElementType element, string id, string data, bool createElement, string parentArea, DataType dataType, ElementType parentType, string parentId)
		{
			_parameters.CreateHTMLElement = createElement;
			_parameters.CreateHTMLElementParentArea = parentArea;
			_parameters.DataFormat = dataType;
			_parameters.ParentHTMLElementType = parentType;
			_parameters.ParentHTMLElementId = parentId;
			UpdateWebSite(element, id, data);
		}

		/// <summary>
		/// A page is about to be generated for upload.
		/// </summary>
		public void FileGenerationStart()
		{
			_parameters.SetPreviewMode = EventType.FileGenerationStart;
			TemplateInfoChanged();
		}

		/// <summary>
		/// The page generated since FileGenerationStart is written to stream; a null stream drops
		/// it.
		/// </summary>
		public void FileGenerationEnd(FileStreamType streamType, Stream stream)
		{
			_parameters.StreamType = streamType;
			_parameters.DataStream = stream;
			_parameters.SetPreviewMode = EventType.FileGenerationEnd;
			TemplateInfoChanged();
		}
	}
}
