using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// After a news entry is confirmed for deletion, this returns to the news page with that entry
	/// set. Any other step falls back to the start page.
	/// </summary>
	public class MenuBasedCategorizationDeleteNewsWizard : IWizardHandler
	{
		private IWizardFactory wizardFactory;

		public MenuBasedCategorizationDeleteNewsWizard(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Journal>)
			{
				IPageHandler currentHandler = wizardFactory.CreateNewsPageWizardHandler();
				currentHandler.SetEntity(((ConfirmDeletionWizardStep<Journal>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted);
				return currentHandler;
			}
			return wizardFactory.CreateStartPageWizardHandler();
		}
	}

	/// <summary>
	/// After a dog is confirmed for deletion, this returns to the dog page with that dog set; any
	/// other step gives null.
	/// </summary>
	public class MenuBasedCategorizationDeleteDogWizard : IWizardHandler
	{
		private IWizardFactory wizardFactory;

		public MenuBasedCategorizationDeleteDogWizard(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
		{
			if (CurrentActiveLeafWizard.ActiveStep is ConfirmDeletionWizardStep<Dog>)
			{
				IPageHandler currentHandler = wizardFactory.CreateDogWizardHandler();
				currentHandler.SetEntity(((ConfirmDeletionWizardStep<Dog>)CurrentActiveLeafWizard.ActiveStep).EntityToBeDeleted);
				return currentHandler;
			}
			return null;
		}
	}

	public class CatTemplateClickStart : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickStart(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			return wizardFactory.CreateStartPageWizardHandler();
		}
	}

	public class CatTemplateClickNews : IClickHandler
	{
		private IWizardFactory wizardFactory;

		public CatTemplateClickNews(IWizardFactory wizardFactory)
		{
			this.wizardFactory = wizardFactory;
		}

		public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
		{
			return wizardFactory.CreateNewsPageClickHandler();
		}
	}

	/// <summary>
	/// Copies the template's pages, stylesheet, scripts and images out of the assembly, and gives
	/// the files that are uploaded as they are.
	/// </summary>
	public static class TemplateDataServices
	{
		private const string ResourcePrefix = "DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate.";

		/// <summary>
		/// The template folder, ending in a directory separator.
		/// </summary>
		private static string templatePath = string.Empty;

		public static string Path
		{
			get { return templatePath; }
			set { templatePath = value; }
		}

		/// <summary>
		/// Writes each page, the stylesheet, the scripts and the images into the template folder
		/// under its file name: "...Template.html.dog.html" becomes "dog.html".
		/// </summary>
		public static void CopyRequiredFiles()
		{
			string[] fileNamePrefixes = new string[] { ResourcePrefix + "css.", ResourcePrefix + "js.", ResourcePrefix + "html." };
			foreach (string name in Assembly.GetExecutingAssembly().GetManifestResourceNames())
			{
				string[] nameParts = name.Split('.');
				string fileName = string.Format("{0}.{1}", nameParts[nameParts.Length - 2], nameParts[nameParts.Length - 1]);
				string resourcePath = string.Format("{0}.{1}", nameParts[nameParts.Length - 3], fileName);
				foreach (string fileNamePrefix in fileNamePrefixes)
				{
					if (name.StartsWith(fileNamePrefix))
					{
						CopyWebPageFileToTemplatePath(fileName, resourcePath);
						break;
					}
				}
				// Images are copied byte for byte, since the text copy would spoil them.
				if (name.StartsWith(ResourcePrefix + "images."))
				{
					CopyBinaryFileToTemplatePath(fileName, resourcePath);
				}
			}
		}

		/// <summary>
		/// The scripts, images and slideshow photos, each with an open resource stream. The
		/// stylesheet is not among them: the uploaded one is written from the settings page.
		/// </summary>
		public static List<UploadFileInfo> UploadRequiredFiles()
		{
			string[] fileNamePrefixes = new string[] { ResourcePrefix + "js.", ResourcePrefix + "images.", ResourcePrefix + "photos." };
			List<UploadFileInfo> myFileInfoList = new List<UploadFileInfo>();
			foreach (string name in Assembly.GetExecutingAssembly().GetManifestResourceNames())
			{
				string[] nameParts = name.Split('.');
				string fileName = string.Format("{0}.{1}", nameParts[nameParts.Length - 2], nameParts[nameParts.Length - 1]);
				foreach (string fileNamePrefix in fileNamePrefixes)
				{
					if (name.StartsWith(fileNamePrefix))
					{
						myFileInfoList.Add(GenerateUploadFileInfo(fileName, string.Format("{0}.{1}", nameParts[nameParts.Length - 3], fileName)));
					}
				}
			}
			return myFileInfoList;
		}

		/// <summary>
		/// data.xml of the slideshow and the photos it lists, as the start page last wrote them;
		/// the placeholder photo is uploaded with the required files.
		/// </summary>
		public static List<UploadFileInfo> GenerateSlideShowXMLFilesForUpload()
		{
			string fullFilePath = templatePath + "data.xml";
			List<UploadFileInfo> myFileInfoList = new List<UploadFileInfo>();
			if (!File.Exists(fullFilePath))
			{
				return myFileInfoList;
			}

			UploadFileInfo uploadfileInfo = new UploadFileInfo();
			uploadfileInfo.fileName = "data.xml";
			uploadfileInfo.fileStream = new MemoryStream(File.ReadAllBytes(fullFilePath));
			myFileInfoList.Add(uploadfileInfo);

			XmlDocument photos = new XmlDocument();
			photos.Load(fullFilePath);
			foreach (XmlElement file in photos.GetElementsByTagName("file"))
			{
				string name = file.GetAttribute("name");
				if (!File.Exists(templatePath + name) || name.Equals("questionmark.jpg", StringComparison.InvariantCultureIgnoreCase))
				{
					break;
				}
				uploadfileInfo = new UploadFileInfo();
				uploadfileInfo.fileName = name;
				uploadfileInfo.fileStream = new MemoryStream(File.ReadAllBytes(templatePath + name));
				myFileInfoList.Add(uploadfileInfo);
			}
			return myFileInfoList;
		}

		public static UploadFileInfo GenerateUploadFileInfo(string fileName, string resourcePath)
		{
			UploadFileInfo myUploadFileInfo = new UploadFileInfo();
			myUploadFileInfo.fileName = fileName;
			myUploadFileInfo.fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourcePrefix + resourcePath);
			return myUploadFileInfo;
		}

		public static void CopyWebPageFileToTemplatePath(string fileName, string resourcePath)
		{
			using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourcePrefix + resourcePath)))
			{
				File.WriteAllText(templatePath + fileName, sr.ReadToEnd());
			}
		}

		/// <param name="fileName">The file name to save the image as, e.g. questionmark.jpg</param>
		/// <param name="resourcePath">The resource path, e.g. photos.questionmark.jpg</param>
		public static void CopyBinaryFileToTemplatePath(string fileName, string resourcePath)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourcePrefix + resourcePath))
			using (FileStream file = File.Create(templatePath + fileName))
			{
				stream.CopyTo(file);
			}
		}
	}

	/// <summary>
	/// Each call builds a new handler bound to the same wizard. Handlers are not cached.
	/// </summary>
	public class CatTemplateWizardFactory : IWizardFactory
	{
		private IWizard wiz;

		public CatTemplateWizardFactory(IWizard wiz)
		{
			this.wiz = wiz;
		}

		public IPageHandler CreateStartPageWizardHandler()
		{
			return new StartPageWizardHandler(wiz);
		}

		public IPageHandler CreateDogWizardHandler()
		{
			return new AddDogWizardHandler(wiz);
		}

		public IPageHandler CreateCategoryListWizardHandler()
		{
			return new CategoryListWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsWizardHandler()
		{
			return new WebSiteSettingsWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsStartPictureWizardHandler()
		{
			return new WebSiteSettingsStartPageWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsCategoryListWizardHandler()
		{
			return new WebSiteSettingsCategoryListWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsPedigreeWizardHandler()
		{
			return new WebSiteSettingsPedigreeWizardHandler(wiz);
		}

		public IPageHandler CreateWebSiteSettingsJournalWizardHandler()
		{
			return new WebSiteSettingsJournalWizardHandler(wiz);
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
			return new NewsPageClickHandler(wiz);
		}

		/// <summary>
		/// This template has no links page and no history page: no menu of it leads there.
		/// </summary>
		public IPageHandler CreateLinksPageWizardHandler()
		{
			return null;
		}

		public IPageHandler CreateHistoryPageWizardHandler()
		{
			return null;
		}

		public IPageHandler CreatePedigreePageWizardHandler()
		{
			return new PedigreePageWizardHandler(wiz);
		}
	}
}
