/*
 * Connects a menu-based website template to the wizard framework. It provides page handlers for
 * static history and links pages, click handlers that turn menu clicks into handlers, and wizard
 * handlers that choose the next page after a deletion is confirmed. CatTemplateWizardFactory
 * builds every handler around the one IWizard it was given, and the click and wizard handlers only
 * ask that factory for pages rather than creating them. TemplateDataServices keeps the target
 * folder in a single static field and appends file names to it directly. Path must therefore be
 * set, ending with a directory separator, before files are copied or the slide show upload list is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Drawing;
using System.Xml.Schema;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	/// <summary>
	/// Displays the static history page, which carries no entity: SetEntity, Update and QueryInfo
	/// do nothing and GetEntity returns null.
	/// </summary>
	public class HistoryPageWizardHandler : DefaultPageHandler, IPageHandler
	{
		public HistoryPageWizardHandler(IWizard wiz)
			:
			base(wiz)
		{
		}

		public override DisplayWebPageResult DisplayWebPage()
		{
			updateWeb.GoToUrl("history.html");
			// Settings are refreshed once navigation has been requested, and UnRegisterEvents
			// disposes the same settings object when the handler is released.
			CatTemplateUserSpecificWebSiteSettings.Update();
			return DisplayWebPageResult.FormNotSet;
		}

		public override void UnRegisterEvents()
		{
			CatTemplateUserSpecificWebSiteSettings.Dispose();
		}

		public override void Update()
		{
		}

		public override void SetEntity(IEntity e)
		{
		}

		public override void QueryInfo(QueryInfoData qInfo)
		{
		}

		public override string UploadFileName
		{
			get
			{
				// The uploaded name carries a MENU. prefix, while the page shown in the browser is
				// plain history.html.
				return "MENU.history.html";
			}
		}

		public override IEntity GetEntity()
		{
			return null;
		}

		/// <summary>
		/// Equality depends on type alone, so any two HistoryPageWizardHandler instances compare
		/// equal whatever wizard they wrap. Null or any other handler type yields false.
		/// </summary>
		public override bool Equals(IPageHandler iPageHandler)
		{
			if (iPageHandler == null)
				return false;
			if (!(iPageHandler is HistoryPageWizardHandler))
				return false;
			return true;
		}

		public override bool ForceUpdate()
		{
			return false;
		}
	}

	/// <summary>
	/// Mirrors HistoryPageWizardHandler; only the displayed URL, the upload name and the type
	/// checked in Equals differ.
	/// </summary>
	public class LinksPageWizardHandler : DefaultPageHandler, IPageHandler
	{
		public LinksPageWizardHandler(IWizard wiz)
			:
			base(wiz)
		{
		}

		public override DisplayWebPageResult DisplayWebPage()
		{
			updateWeb.GoToUrl("links.html");
			CatTemplateUserSpecificWebSiteSettings.Update();
			return DisplayWebPageResult.FormNotSet;
		}

		public override void UnRegisterEvents()
		{
			CatTemplateUserSpecificWebSiteSettings.Dispose();
		}

		public override void Update()
		{
		}

		public override void SetEntity(IEntity e)
		{
		}

		public override void QueryInfo(QueryInfoData qInfo)
		{
		}

		public override string UploadFileName
		{
			get
			{
				return "MENU.links.html";
			}
		}

		public override IEntity GetEntity()
		{
			return null;
		}

		public override bool Equals(IPageHandler iPageHandler)
		{
			if (iPageHandler == null)
				return false;
			if (!(iPageHandler is LinksPageWizardHandler))
				return false;
			return true;
		}

		public override bool ForceUpdate()
		{
			return false;
		}
	}

	public class MenuBasedCategorizationDeleteNewsWizard : IWizardHandler
	{
		private IWizardFactory wizardFactory;

		public MenuBasedCategorizationDeleteNewsWizard(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IWizardHandler Members

		/// <summary>
		/// When the active step confirms deletion of a Journal, returns a new news page handler
		/// that has been given that journal. Any other step falls back to the start page handler.
		/// </summary>
		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			/////////////////////////////
			//    Delete news step
			//////////////////////////
			if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Journal>)
			{
				//Refresh news page
				IPageHandler currentHandler = wizardFactory.CreateNewsPageWizardHandler();

				//get news entry to delete
				Journal entityToBeDeleted =
					((ConfirmDeletionWizardStep<Journal>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;

				// The journal being deleted is handed to the news handler through SetEntity; what
				// happens to it next is up to that handler.
				currentHandler.SetEntity(entityToBeDeleted);
				return currentHandler;
			}

			return wizardFactory.CreateStartPageWizardHandler();
		}

		#endregion
	}

	/// <summary>
	/// Each click handler in this group ignores clickArgs and simply returns one new handler from
	/// the factory.
	/// </summary>
	public class CatTemplateClickStart : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickStart(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IClickHandler Members

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			return wizardFactory.CreateStartPageWizardHandler();
		}

		#endregion
	}

	public class CatTemplateClickNews : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickNews(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IClickHandler Members

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			// Unlike its sibling click handlers, the news click uses CreateNewsPageClickHandler
			// rather than the news wizard handler.
			return wizardFactory.CreateNewsPageClickHandler();
		}

		#endregion
	}

	public class CatTemplateClickHistory : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickHistory(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IClickHandler Members

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			return wizardFactory.CreateHistoryPageWizardHandler();
		}

		#endregion
	}

	public class CatTemplateClickLinks : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickLinks(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IClickHandler Members

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			return wizardFactory.CreateLinksPageWizardHandler();
		}

		#endregion
	}



	public class MenuBasedCategorizationDeleteDogWizard : IWizardHandler
	{
		private IWizardFactory wizardFactory;

		public MenuBasedCategorizationDeleteDogWizard(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		#region IWizardHandler Members

		/// <summary>
		/// Unlike the news deletion wizard, any step other than a Dog deletion confirmation returns
		/// null instead of a start page, so callers must handle a null handler.
		/// </summary>
		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			//////////////////////
			//    Delete dog step
			//////////////////////
			if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Dog>)
			{
				IPageHandler currentHandler;

				// In CatTemplateWizardFactory this creates an AddDogWizardHandler, which then
				// receives the dog being deleted.
				currentHandler = wizardFactory.CreateDogWizardHandler();

				//get dog to delete
				Dog entityToBeDeleted =
					((ConfirmDeletionWizardStep<Dog>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted;

				currentHandler.SetEntity(entityToBeDeleted);
				return currentHandler;
			}
			return null;
		}

		#endregion
	}

	/// <summary>
	/// Class providing methods to copy the necessary resources for the template
	/// </summary>
	public static class TemplateDataServices
	{
		/// <summary>
		/// The path where the template files are stored
		/// </summary>
		private static string templatePath = string.Empty;

		/// <summary>
		/// Gets or sets the full path of the template folder
		/// </summary>
		public static string Path
		{
			// The value is stored verbatim; no separator is added and no check is made that the
			// folder exists.
			get { return templatePath; }
			set { templatePath = value; }
		}

		/// <summary>
		/// Helper function for reading embedded text XML files
		/// </summary>
		public static string GetDataFromResource(string resourcePath)
		{
			// resourcePath is relative to the template's resource namespace, e.g.
			// "html.index.html". If no resource has the combined name, GetManifestResourceStream
			// returns null and the StreamReader constructor throws ArgumentNullException.
			string requiredData = string.Empty;
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			using (StreamReader sr = new StreamReader(a.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate." + resourcePath)))
			{
				requiredData = sr.ReadToEnd();
				sr.Close();
			}
			return requiredData;
		}


		/// <summary>
		/// Copies the necessary files for the template.
		/// </summary>
		public static void CopyRequiredFiles()
		{
			// Walks every embedded resource: css, js and html resources are written out as text,
			// and image resources are decoded and saved as images, all into templatePath.
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			string[] nameOfFilesEmbedded = a.GetManifestResourceNames();

			string[] fileNamePrefixes = new string[] { "DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.css",
				"DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.js", 
				"DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.html" };

			string[] nameParts;

			foreach (string name in nameOfFilesEmbedded)
			{
				//split
				nameParts = name.Split('.');

				foreach (string fileNamePrefix in fileNamePrefixes)
				{
					if (name.StartsWith(fileNamePrefix))
					{
						// For
						// "DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.css.style.css"
						// the last three parts are css, style and css, giving the file name
						// "style.css" and the resource path "css.style.css". Resources must sit
						// one folder deep with single-dot file names for the rebuilt path to name
						// the same resource.
						CopyWebPageFileToTemplatePath(string.Format("{0}.{1}", nameParts[nameParts.Length - 2], nameParts[nameParts.Length - 1]), string.Format("{0}.{1}.{2}", nameParts[nameParts.Length - 3], nameParts[nameParts.Length - 2], nameParts[nameParts.Length - 1]));
						// Stops at the first matching prefix so each text resource is written only
						// once.
						break;
					}
				}

				// Images are tested outside the prefix loop and go through the binary copy, so
				// they are decoded as pictures instead of being read as text.
				if (name.StartsWith("DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.images"))
					CopyBinaryFileToTemplatePath(string.Format("{0}.{1}",
						nameParts[nameParts.Length - 2], nameParts[nameParts.Length - 1]),
						string.Format("{0}.{1}.{2}",
						nameParts[nameParts.Length - 3], nameParts[nameParts.Length - 2],
						nameParts[nameParts.Length - 1]));
			}
		}

		/// <summary>
		/// Get the upload information for all files needed by the template.
		/// </summary>
		public static List<UploadFileInfo> UploadRequiredFiles()
		{
			// Unlike CopyRequiredFiles, html resources are not included here, while images and
			// photos are. The prefixes do not share a common start, so each resource is added at
			// most once.
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			string[] nameOfFilesEmbedded = a.GetManifestResourceNames();
			string[] fileNamePrefixes = new string[] { "DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.css",
				"DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.js", 
				"DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.images", 
				"DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate.photos"
			};
			List<UploadFileInfo> myFileInfoList = new List<UploadFileInfo>();


			string[] nameParts;


			foreach (string name in nameOfFilesEmbedded)
			{
				//split
				nameParts = name.Split('.');

				foreach (string fileNamePrefix in fileNamePrefixes)
				{
					if (name.StartsWith(fileNamePrefix))
					{
						UploadFileInfo uploadFileInfo =
							TemplateDataServices.GenerateUploadFileInfo(string.Format("{0}.{1}", nameParts[nameParts.Length - 2],
							nameParts[nameParts.Length - 1]), string.Format("{0}.{1}.{2}",
							nameParts[nameParts.Length - 3], nameParts[nameParts.Length - 2],
							nameParts[nameParts.Length - 1]));

						// Each entry holds the open, unread manifest stream from
						// GenerateUploadFileInfo; whoever consumes the list is responsible for
						// reading and closing it.
						myFileInfoList.Add(uploadFileInfo);
					}
				}
			}
			return myFileInfoList;
		}

		/// <summary>
		/// Uploading the XML files for the slide show
		/// </summary>
		public static List<UploadFileInfo> GenerateSlideShowXMLFilesForUpload()
		{
			// data.xml lives directly in the template folder; if it is absent, the empty list is
			// returned.
			string fullFilePath = templatePath + "data.xml";
			List<UploadFileInfo> myFileInfoList = new List<UploadFileInfo>();
			try
			{
				if (!File.Exists(fullFilePath))
					return myFileInfoList;

				UploadFileInfo uploadfileInfo = new UploadFileInfo();
				uploadfileInfo.fileName = "data.xml";
				StreamReader reader = new StreamReader(fullFilePath);
				// A second reader is opened so the stream handed to the upload keeps its own
				// position, unaffected by deserializing through reader.
				uploadfileInfo.fileStream = new StreamReader(fullFilePath).BaseStream;
				// add the uploadfileInfo to the list
				myFileInfoList.Add(uploadfileInfo);

				photo photos = new photo();

				// build the XmlSerializer overrides
				XmlAttributes xAttr = new XmlAttributes();
				xAttr.XmlElements.Add(new XmlElementAttribute("file", typeof(DalmeTia.KennelKeeper.BusinessLogic.FileDataFormat)));

				XmlAttributeOverrides xOver = new XmlAttributeOverrides();
				xOver.Add(typeof(DalmeTia.KennelKeeper.BusinessLogic.photo), "Items", xAttr);

				XmlSerializer ser = new XmlSerializer(photos.GetType(), xOver);

				//deserialize
				photos = (DalmeTia.KennelKeeper.BusinessLogic.photo)ser.Deserialize(reader);

				//loop through the photodata class
				foreach (FileDataFormat fdf in photos.Items)
				{
					// The loop stops, rather than skipping, at the first entry whose file is
					// missing or is named questionmark.jpg in any letter case. For items a.jpg,
					// questionmark.jpg and b.jpg, only data.xml and a.jpg are returned.
					if (!File.Exists(templatePath + fdf.name) ||
						fdf.name.Equals("questionmark.jpg", StringComparison.InvariantCultureIgnoreCase))
						break;
					uploadfileInfo = new UploadFileInfo();
					uploadfileInfo.fileName = fdf.name;
					uploadfileInfo.fileStream = new StreamReader(templatePath + fdf.name).BaseStream;
					// add the uploadfileInfo to the list
					myFileInfoList.Add(uploadfileInfo);
				}

				// close the stream
				reader.Close();
			}
			catch (Exception)
			{
				// Any exception returns whatever was gathered so far, e.g. data.xml alone if
				// deserialization fails, and the streams already added stay open in the list.
				return myFileInfoList;
			}
			return myFileInfoList;
		}

		/// <summary>
		/// Upload file needs the List of uploadInfo
		/// </summary>
		public static UploadFileInfo GenerateUploadFileInfo(string fileName, string resourcePath)
		{
			// Nothing is read or copied here; the entry simply wraps the manifest stream, which is
			// null when no resource has the combined name.
			UploadFileInfo myUploadFileInfo = new UploadFileInfo();
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();

			myUploadFileInfo.fileName = fileName;
			myUploadFileInfo.fileStream = a.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate." + resourcePath);
			return myUploadFileInfo;
		}


		/// <summary>
		/// Reads the whole resource as text and writes it to templatePath plus fileName, replacing
		/// any file already there.
		/// </summary>
		public static void CopyWebPageFileToTemplatePath(string fileName, string resourcePath)
		{
			string fullFilePath = templatePath + fileName;
			StreamWriter sw = new StreamWriter(fullFilePath);

			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			using (StreamReader sr = new StreamReader(a.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate." + resourcePath)))
			{
				string theFile = sr.ReadToEnd();
				sw.Write(theFile);
				sr.Close();
				sw.Close();
			}
			sw.Dispose();
		}

		/// <param name="fileName">The file name to save for the binary image as in EnableStockingBud.jpg</param>
		/// <param name="resourcePath">The path as in images.EnableStockingBud.jpg</param>
		public static void CopyBinaryFileToTemplatePath(string fileName, string resourcePath)
		{
			// The image is decoded and re-encoded through System.Drawing rather than copied byte
			// for byte, and any existing file at fullFilePath is overwritten.
			string fullFilePath = templatePath + fileName;
			Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
			using (StreamReader sr = new StreamReader(a.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.MultipleDogsPerPageTemplate." + resourcePath)))
			{
				Image binaryImage = Image.FromStream(sr.BaseStream);
				//saving the file
				binaryImage.Save(fullFilePath);
				binaryImage.Dispose();
			}
		}
	}

	/// <summary>
	/// Each Create call returns a new handler instance, and all of them share the single IWizard
	/// passed to this factory.
	/// </summary>
	public class CatTemplateWizardFactory : IWizardFactory
	{
		private IWizard wiz;

		public CatTemplateWizardFactory(IWizard wiz)
		{
			this.wiz = wiz;
		}

		#region IWizardFactory members

		public IPageHandler CreateStartPageWizardHandler()
		{
			return new StartPageWizardHandler(wiz);
		}

		public IPageHandler CreateDogWizardHandler()
		{
			return new AddDogWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsWizardHandler()
		{
			return new WebSiteSettingsWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsStartPictureWizardHandler()
		{
			return new WebSiteSettingsStartPageWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsPedigreeWizardHandler()
		{
			return new WebSiteSettingsPedigreeWizardHandler(wiz);
		}


		public IPageHandler CreateKennelInformationWizardHandler()
		{
			return new KennelInformationWizardHandler(wiz);
		}


		public IPageHandler CreateNewsPageWizardHandler()
		{
			return new NewsPageWizardHandler(wiz);
		}

		public IPageHandler CreateNewsPageClickHandler()
		{
			// Returns a click-specific news handler, in contrast to CreateNewsPageWizardHandler
			// above.
			return new NewsPageClickHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsJournalWizardHandler()
		{
			return new WebSiteSettingsJournalWizardHandler(wiz);
		}


		public IPageHandler CreateLinksPageWizardHandler()
		{
			return new LinksPageWizardHandler(wiz);
		}

		public IPageHandler CreateHistoryPageWizardHandler()
		{
			return new HistoryPageWizardHandler(wiz);
		}

		public IPageHandler CreatePedigreePageWizardHandler()
		{
			return new PedigreePageWizardHandler(wiz);
		}




		#endregion
	}
}
