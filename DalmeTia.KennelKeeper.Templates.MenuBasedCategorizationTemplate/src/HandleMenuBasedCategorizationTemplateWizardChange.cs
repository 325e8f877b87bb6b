using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// The template's entry point for the preview and for generating the site: picks the page for
	/// the active wizard or a clicked link, and builds every file for upload.
	/// </summary>
	public class HandleMenuBasedCategorizationTemplateWizardChange : IHandlers
	{
		const int MAX_IMAGE_WIDTH = 550;
		const int MAX_IMAGE_HEIGHT = 400;
		const int MAX_JOURNAL_IMAGE_WIDTH = 327;
		const int MAX_JOURNAL_IMAGE_HEIGHT = 280;

		/// <summary>
		/// Temp files named as a GUID followed by ".jpg": the resized pictures the pages show.
		/// </summary>
		static readonly Regex guidRegEx = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg",
			RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

		/// <summary>
		/// Click handlers share one factory made without a current wizard, unlike ProcessWizard,
		/// which makes a factory per call.
		/// </summary>
		IWizardFactory clkwizardFactory;

		private EventHandler fn;

		public HandleMenuBasedCategorizationTemplateWizardChange()
		{
			clkwizardFactory = new CatTemplateWizardFactory(null);
		}

		/// <summary>
		/// Called before any other member: makes the template folder, clears resized pictures left
		/// from an earlier run, copies the pages out and tells the preview where they are.
		/// </summary>
		public void Initialize()
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DalmeTia\KennelKeeper\MenuBasedCategorization\";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			TemplateDataServices.Path = path;

			DeleteTempImages();

			TemplateDataServices.CopyRequiredFiles();
			TemplateDataChanged.getInstance().UpdateTemplateLocation(path);
		}

		public IWizardHandler ProcessWizard(IWizard CurrentActiveWizard)
		{
			IWizardFactory wizardFactory = new CatTemplateWizardFactory(CurrentActiveWizard);

			// No active wizard: the start page.
			if (CurrentActiveWizard == null)
			{
				return new CatTemplateStartWizard(wizardFactory);
			}
			Type type = CurrentActiveWizard.GetType();
			if (type == typeof(AddDogWizard) ||
				type == typeof(EditDogWizard) ||
				type == typeof(SelectOwnerWizard) ||
				type == typeof(SelectBreederWizard) ||
				type == typeof(SelectSireWizard) ||
				type == typeof(AddRelatedDogWizard) ||
				type == typeof(SelectDamWizard) ||
				type == typeof(SelectOffspringWizard) ||
				type == typeof(SelectDogPictureWizard) ||
				type == typeof(AddRelatedPictureWizard) ||
				type == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>))
			{
				return new CatTemplateDogWizard(wizardFactory);
			}
			if (type == typeof(AddDogCategoryWizard) ||
				type == typeof(EditDogCategoryWizard) ||
				type == typeof(DeleteDogCategoryWizard) ||
				type == typeof(SelectDogInCategoryWizard))
			{
				return new CatTemplateCatListWizard(wizardFactory);
			}
			if (type == typeof(WebSiteSettingsWizard) || CurrentActiveWizard is WebsiteStyleLayoutWizard)
			{
				return new CatTemplateWebSiteSettingsWizard(wizardFactory);
			}
			if (type == typeof(EditKennelInformationWizard) || type == typeof(StartupWizard))
			{
				return new CatTemplateKennelInformationWizard(wizardFactory);
			}
			if (type == typeof(JournalWizard) ||
				type == typeof(SelectDogForLinkWizard<Journal>) ||
				type == typeof(SelectJournalPictureWizard))
			{
				return new CatTemplateNewsPageWizard(wizardFactory);
			}
			if (type == typeof(DeleteDogWizard))
			{
				return new MenuBasedCategorizationDeleteDogWizard(wizardFactory);
			}
			if (type == typeof(DeleteJournalEntryWizard))
			{
				return new MenuBasedCategorizationDeleteNewsWizard(wizardFactory);
			}
			// Any other wizard leaves the page as it is.
			return null;
		}

		public IClickHandler ProcessClick(PreviewEventArgs e)
		{
			switch (e.LType)
			{
				case LinkType.WebSiteSettings:
					return new CatTemplateWebsiteSettingsClickWizard(clkwizardFactory);
				case LinkType.Dog:
					return new CatTemplateClickDog(clkwizardFactory);
				case LinkType.Category:
					return new CatTemplateClickOnCategory(clkwizardFactory);
				case LinkType.CategoryList:
					return new CatTemplateClickDisplayCategory(clkwizardFactory);
				case LinkType.Pedigree:
					return new CatTemplateClickOnPedigree(clkwizardFactory);
				case LinkType.Menu:
					// "MENU.index.html" and "MENU.news.html": matched by the start of the name,
					// ignoring case.
					if (e.Data.StartsWith("index", StringComparison.InvariantCultureIgnoreCase))
					{
						return new CatTemplateClickStart(clkwizardFactory);
					}
					if (e.Data.StartsWith("news", StringComparison.InvariantCultureIgnoreCase))
					{
						return new CatTemplateClickNews(clkwizardFactory);
					}
					return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// Fired when the settings change while their wizard is not the one shown, so the next
		/// page is drawn afresh.
		/// </summary>
		public event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { fn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { fn -= value; }
		}

		private void InactiveTemplateChangeEvent(object sender, EventArgs e)
		{
			Utility.FireEvent<EventArgs>(fn, this);
		}

		/// <summary>
		/// Watches the settings entity while the style wizard is shown. Every Register is matched by
		/// one UnRegister with the same arguments.
		/// </summary>
		public void RegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep)
		{
			if (IsSettingsWizard(wiz, leafWiz, wizStep))
			{
				MenuBasedCategorizationDataStore.WebSiteSettingsDataStore.EntityChanged += new EventHandler<EntityEventArgs<MenuBasedCategorizationWebSiteSettings>>(InactiveTemplateChangeEvent);
			}
		}

		public void UnRegisterTemplateSpecificInactiveWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep)
		{
			if (IsSettingsWizard(wiz, leafWiz, wizStep))
			{
				MenuBasedCategorizationDataStore.WebSiteSettingsDataStore.EntityChanged -= new EventHandler<EntityEventArgs<MenuBasedCategorizationWebSiteSettings>>(InactiveTemplateChangeEvent);
			}
		}

		private static bool IsSettingsWizard(IWizard wiz, ILeafWizard leafWiz, IWizardStep wizStep)
		{
			return (wiz != null) && (leafWiz != null) && (wizStep != null) &&
				((wiz.GetType() == typeof(WebSiteSettingsWizard)) || (wiz is WebsiteStyleLayoutWizard));
		}

		/// <summary>
		/// Builds every file of the site in memory: the scripts and images, the front page and the
		/// news page, a page and a pedigree page for each dog shown, the pictures, a page for each
		/// category, the slideshow or front picture, and last the stylesheet. Returns null as soon
		/// as the progress callback returns false.
		/// </summary>
		public List<UploadFileInfo> GenerateFilesForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
		{
			PreviewEventArgs args = new PreviewEventArgs();
			List<UploadFileInfo> files = new List<UploadFileInfo>();
			UploadFileInfo fileInfo;
			LinkType[] LTypes = new LinkType[] { LinkType.Dog, LinkType.Pedigree };
			string[] Datas = new string[] { "index", "news" };

			files.AddRange(TemplateDataServices.UploadRequiredFiles());

			double count = 0;
			// One tick per dog page, picture, menu page, category page (and the page of the dogs
			// without a category) and the stylesheet.
			double denominator = (DataStore.Dogs.Entities.Values.Count * LTypes.Length) + CountDogPictures() + CountJournalPictures() +
				Datas.Length + DataStore.DogCategories.Entities.Count + 2;
			if (!generateWebsiteForUploadProgressCallBack(count / denominator))
			{
				return null;
			}

			// The front page comes first: showing it starts the resizing of the pictures that the
			// dog and news pages wait for.
			foreach (string data in Datas)
			{
				args.LType = LinkType.Menu;
				args.Data = data;
				if (ProcessUploadRequest(args, FileStreamType.Html, out fileInfo))
				{
					files.Add(fileInfo);
				}
				count = count + 1;
				if (!generateWebsiteForUploadProgressCallBack(count / denominator))
				{
					return null;
				}
			}

			foreach (Dog d in DataStore.Dogs.Entities.Values)
			{
				foreach (LinkType lt in LTypes)
				{
					args.LType = lt;
					args.GUID = d.Id;
					// A page not made (the dog is not shown) is left out; its tick still counts.
					if (ProcessUploadRequest(args, FileStreamType.Html, out fileInfo))
					{
						files.Add(fileInfo);
					}
					count = count + 1;
					if (!generateWebsiteForUploadProgressCallBack(count / denominator))
					{
						return null;
					}
				}

				foreach (DogPicture dpPicture in d.DogPictures.Values)
				{
					files.Add(CreatePictureFile(dpPicture.Id, dpPicture.EditedFileData.Value, MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT));
					count = count + 1;
					if (!generateWebsiteForUploadProgressCallBack(count / denominator))
					{
						return null;
					}
				}
			}

			foreach (Journal jl in DataStore.Journal.Entities.Values)
			{
				foreach (JournalPicture jlPicture in jl.JournalPictures.Values)
				{
					files.Add(CreatePictureFile(jlPicture.Id, jlPicture.EditedFileData.Value, MAX_JOURNAL_IMAGE_WIDTH, MAX_JOURNAL_IMAGE_HEIGHT));
					count = count + 1;
					if (!generateWebsiteForUploadProgressCallBack(count / denominator))
					{
						return null;
					}
				}
			}

			// Each category's page, then the page of the dogs without a category when one of them
			// is shown, as the category menus list it.
			List<Guid> categoryIds = new List<Guid>(DataStore.DogCategories.Entities.Keys);
			foreach (Dog d in DataStore.Dogs.Entities.Values)
			{
				if (d.Category.Child == null && d.ShowOnWebsite.Value)
				{
					categoryIds.Add(DummyCategory.GetDummyGuid());
					break;
				}
			}
			foreach (Guid categoryId in categoryIds)
			{
				args.LType = LinkType.Category;
				args.GUID = categoryId;
				if (ProcessUploadRequest(args, FileStreamType.Html, out fileInfo))
				{
					files.Add(fileInfo);
				}
				count = count + 1;
				if (!generateWebsiteForUploadProgressCallBack(count / denominator))
				{
					return null;
				}
			}

			if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SlideShow)
			{
				files.AddRange(TemplateDataServices.GenerateSlideShowXMLFilesForUpload());
			}
			else if (DataStore.WebSiteSettings.FrontPageStyleSetting.Value == WebSiteSettings.FrontPageStyle.SinglePicture)
			{
				foreach (FrontPagePicture fpPicture in DataStore.FrontPagePicture.Entities.Values)
				{
					files.Add(CreatePictureFile(fpPicture.Id, fpPicture.EditedFileData.Value, StartPageWizardHandler.MAX_IMAGE_SIZE, int.MaxValue));
				}
			}

			// The stylesheet, as the settings page holds it with every setting applied.
			args.LType = LinkType.WebSiteSettings;
			if (ProcessUploadRequest(args, FileStreamType.StyleSheet, out fileInfo))
			{
				files.Add(fileInfo);
			}
			generateWebsiteForUploadProgressCallBack(1);

			// Only one file of a name can go to the server: the first one made is kept.
			Dictionary<string, int> fileNames = new Dictionary<string, int>();
			List<UploadFileInfo> retfiles = new List<UploadFileInfo>();
			foreach (UploadFileInfo tmpFileInfo in files)
			{
				if (!fileNames.ContainsKey(tmpFileInfo.fileName.ToLowerInvariant()))
				{
					fileNames.Add(tmpFileInfo.fileName.ToLowerInvariant(), 0);
					retfiles.Add(tmpFileInfo);
				}
			}

			// Each page's empty title becomes the kennel name.
			string emptyTitle = "<title></title>";
			string kennelTitle = "<title>" + HttpUtility.HtmlEncode(DataStore.KennelInformation.KennelName.Value) + "</title>";
			for (int i = 0; i < retfiles.Count; ++i)
			{
				if (retfiles[i].fileName.EndsWith(".html", StringComparison.InvariantCultureIgnoreCase))
				{
					StreamReader reader = new StreamReader(retfiles[i].fileStream);
					string page = reader.ReadToEnd();
					reader.Close();
					page = page.Replace(emptyTitle, kennelTitle).Replace(emptyTitle.ToUpperInvariant(), kennelTitle);

					UploadFileInfo newfile = new UploadFileInfo();
					newfile.fileName = retfiles[i].fileName;
					newfile.fileStream = new MemoryStream();
					StreamWriter writer = new StreamWriter(newfile.fileStream);
					writer.Write(page);
					writer.Flush();
					newfile.fileStream.Position = 0;
					retfiles[i] = newfile;
				}
			}
			return retfiles;
		}

		/// <summary>
		/// The picture as "&lt;id&gt;.jpg", scaled down to fit the bounds when larger.
		/// </summary>
		private static UploadFileInfo CreatePictureFile(Guid id, byte[] data, int maxWidth, int maxHeight)
		{
			UploadFileInfo fileInfo = new UploadFileInfo();
			fileInfo.fileName = String.Format("{0}.jpg", id.ToString());
			System.Drawing.Image picImg = System.Drawing.Image.FromStream(new MemoryStream(data));
			if (picImg.Width > maxWidth || picImg.Height > maxHeight)
			{
				fileInfo.fileStream = new MemoryStream(ImageUtility.ZoomImageToBounds(data, maxWidth, maxHeight));
			}
			else
			{
				fileInfo.fileStream = new MemoryStream(data);
			}
			picImg.Dispose();
			return fileInfo;
		}

		private static int CountDogPictures()
		{
			int i = 0;
			foreach (Dog d in DataStore.Dogs.Entities.Values)
			{
				i += d.DogPictures.Values.Count;
			}
			return i;
		}

		private static int CountJournalPictures()
		{
			int i = 0;
			foreach (Journal jl in DataStore.Journal.Entities.Values)
			{
				i += jl.JournalPictures.Values.Count;
			}
			return i;
		}

		/// <summary>
		/// Makes the page the link leads to and writes it to a new stream. Returns false when no
		/// page handler answers or the page is not made for the site; FinalizeUpload then still
		/// runs, with no stream, so the preview leaves its generation mode.
		/// </summary>
		private bool ProcessUploadRequest(PreviewEventArgs args, FileStreamType streamType, out UploadFileInfo fileInfo)
		{
			fileInfo = new UploadFileInfo();
			fileInfo.fileStream = new MemoryStream();

			IClickHandler clkHandler = ProcessClick(args);
			if (clkHandler == null)
			{
				return false;
			}
			IPageHandler pageHandler = clkHandler.ProcessWebPage(args);
			if (pageHandler == null)
			{
				return false;
			}

			pageHandler.InitializeUpload();
			if (pageHandler.DisplayWebPage() == DisplayWebPageResult.Error)
			{
				pageHandler.FinalizeUpload(streamType, null);
				return false;
			}
			fileInfo.fileName = pageHandler.FinalizeUpload(streamType, fileInfo.fileStream);

			// Events are unregistered only for a page made in full.
			pageHandler.UnRegisterEvents();
			return true;
		}

		/// <summary>
		/// Called when the program exits: the resized pictures in the temp folder are deleted.
		/// </summary>
		public void NotifyAppExit()
		{
			try
			{
				DeleteTempImages();
			}
			catch
			{
			}
		}

		private static void DeleteTempImages()
		{
			foreach (string file in Directory.GetFiles(Path.GetTempPath(), "*.jpg"))
			{
				if (guidRegEx.IsMatch(file))
				{
					try
					{
						File.Delete(file);
					}
					catch (Exception)
					{
					}
				}
			}
		}
	}
}
