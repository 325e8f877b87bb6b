using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// The front page in the style chosen for it (one picture, a slideshow of the shown dogs'
	/// pictures, or the text alone), with the front page text and the category menus. Showing it
	/// also resizes the shown dogs' and the news pictures on background threads.
	/// </summary>
	public class StartPageWizardHandler : DefaultPageHandler
	{
		const string XML_NAME = "data.xml";
		const string DEFAULT_IMAGE = "questionmark.jpg";
		const int MAX_IMAGE_WIDTH = 550;
		const int MAX_IMAGE_HEIGHT = 400;
		const int MAX_JOURNAL_IMAGE_WIDTH = 327;
		const int MAX_JOURNAL_IMAGE_HEIGHT = 280;
		/// <summary>
		/// Width limit of the front picture and the slideshow photos.
		/// </summary>
		internal const int MAX_IMAGE_SIZE = 550;

		string _slideshowDir;
		List<string> _frontPageImages;
		WebSiteSettings.FrontPageStyle _frontPgStyle;
		BindableElement<string> _frontPageHtml;
		BindableListWithElementTypeItemChanged _frontPicture;
		BindableListWithElementTypeAndDogList<DogCategory> _categoryList;
		BindableListWithElementTypeAndDogList<DogCategory> _categoryMenu;
		static MultiImageSetup<FrontPagePicture> frontPageImageSetup;

		public StartPageWizardHandler(IWizard wiz)
		{
			_frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
			_slideshowDir = TemplateDataServices.Path;
			_frontPageImages = new List<string>();
		}

		void FrontPageStyleSetting_ValueChanged(object sender, EventArgs e)
		{
			_frontPgStyle = DataStore.WebSiteSettings.FrontPageStyleSetting.Value;
			DisplayWebPage();
		}

		/// <summary>
		/// Saves each picture of the dog as "&lt;temp&gt;&lt;id&gt;.jpg" in the size the dog page
		/// shows; a file already there is kept.
		/// </summary>
		static void GenerateDogImage(Dog d)
		{
			foreach (DogPicture p in d.DogPictures.Values)
			{
				GenerateImage(p.Id, p.EditedFileData.Value, MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT);
			}
		}

		static void GenerateImage(Guid id, byte[] data, int maxWidth, int maxHeight)
		{
			string imagePath = Path.GetTempPath() + id + ".jpg";
			if (File.Exists(imagePath))
			{
				return;
			}
			// One bad picture does not stop the others.
			try
			{
				Image image = Image.FromStream(new MemoryStream(data));
				if (image.Width > maxWidth || image.Height > maxHeight)
				{
					Image temp = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(data, maxWidth, maxHeight)));
					image.Dispose();
					image = temp;
				}
				image.Save(imagePath);
				image.Dispose();
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Links to dogs that are missing or not shown are taken out of the front page text, their
		/// text kept, as on the news page.
		/// </summary>
		static string FormatFrontPageHtml(string value)
		{
			Regex guidLinkRegex = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.html", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			string g = guidLinkRegex.Replace(value, new MatchEvaluator(NewsPageWizardHandler.FixLinkWithAnchor));
			g = g.Replace(".html/#", ".html#");
			g = g.Replace("/\">", "\">");

			Regex regExpLink = new Regex(@"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?\s*href\s*=\s*(\w+|""[^""]*""|'[^']*')(?:(?:\s+\w+\s*=\s*)(?:\w+|""[^""]*""|'[^']*'))*?>.+?</a>", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			string tempStripped = regExpLink.Replace(g, new MatchEvaluator(NewsPageWizardHandler.RemoveLinks));
			tempStripped = tempStripped.Replace(".html/#", ".html#");
			tempStripped = tempStripped.Replace("/\">", "\">");
			return tempStripped;
		}

		public override DisplayWebPageResult DisplayWebPage()
		{
			// Removing before adding keeps one subscription however often the page is shown.
			DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);
			DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged += new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);

			// The dog page's and news page's pictures wait for these passes.
			GenerateImages.SyncComplete = false;
			Thread t = new Thread(delegate()
			{
				try
				{
					foreach (Dog d in DataStore.Dogs.Entities.Values)
					{
						if (d.ShowOnWebsite.Value)
						{
							GenerateDogImage(d);
						}
					}
				}
				catch (Exception)
				{
					// The data changed under the pass (another file opened, a dog added): the
					// pages resize what is left when they show it.
				}
				finally
				{
					GenerateImages.SyncComplete = true;
				}
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();

			GenerateImages.SyncJournalComplete = false;
			Thread t2 = new Thread(delegate()
			{
				try
				{
					foreach (JournalPicture jp in DataStore.JournalPictures.Entities.Values)
					{
						GenerateImage(jp.Id, jp.EditedFileData.Value, MAX_JOURNAL_IMAGE_WIDTH, MAX_JOURNAL_IMAGE_HEIGHT);
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					GenerateImages.SyncJournalComplete = true;
				}
			});
			t2.IsBackground = true;
			t2.SetApartmentState(ApartmentState.STA);
			t2.Start();

			if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
			{
				updateWeb.GoToUrl("index.html");
				CatTemplateUserSpecificWebSiteSettings.Update();
				if (_frontPicture != null)
				{
					_frontPicture.Dispose();
				}
				_frontPicture = SetupFrontPageImage();
			}
			else if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SlideShow)
			{
				// data.xml and the photos must be in place before the slideshow page loads.
				SetupFrontPageSlideShow();
				updateWeb.GoToUrl("indexSlideShow.html");
				CatTemplateUserSpecificWebSiteSettings.Update();
			}
			else
			{
				updateWeb.GoToUrl("indexCustom.html");
				CatTemplateUserSpecificWebSiteSettings.Update();
			}

			if (_frontPageHtml != null)
			{
				_frontPageHtml.Dispose();
			}
			_frontPageHtml = new BindableElement<string>(ElementType.Description, "websiteDesc", DataStore.WebSiteSettings.FrontPageHtml,
				FormatFrontPageHtml, false, string.Empty, DataType.String);

			if (_categoryList != null)
			{
				_categoryList.Dispose();
				_categoryMenu.Dispose();
			}
			_categoryList = CreateCategoryList("categoryList");
			_categoryMenu = CreateCategoryList("categoryMenu");

			return DisplayWebPageResult.Success;
		}

		/// <summary>
		/// The categories with a shown dog, then the dogs without a category when one of them is
		/// shown; each links to its category page.
		/// </summary>
		private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
		{
			return new BindableListWithElementTypeAndDogList<DogCategory>(
				DataStore.DogCategories.Entities,
				delegate(DogCategory value, Guid guid)
				{
					foreach (Dog d in DataStore.Dogs.Entities.Values)
					{
						if (value == d.Category.Child && d.ShowOnWebsite.Value)
						{
							return new BasicDogInfoContainer(value.Id.ToString(), value.Name.Value, true);
						}
					}
					return null;
				},
				null,
				delegate()
				{
					foreach (Dog d in DataStore.Dogs.Entities.Values)
					{
						if (d.Category.Child == null && d.ShowOnWebsite.Value)
						{
							return new BasicDogInfoContainer(DummyCategory.GetDummyGuid().ToString(), DummyCategory.GetDummyCategoryName(), true);
						}
					}
					return null;
				},
				ElementType.WebListInnerHtml,
				new DogListWebsiteInfo("", htmlTag, 0, HTMLFormatType.ExclusiveList, false, LinkType.SelfDirectory));
		}

		/// <summary>
		/// The front picture, resized to the front page's width, in the list "frontImage".
		/// </summary>
		static BindableListWithElementTypeItemChanged SetupFrontPageImage()
		{
			FormatHtmlWithGuid<FrontPagePicture> html = delegate(FrontPagePicture value, Guid guid)
			{
				string imagePath = string.Empty;
				string width = string.Empty;
				string height = string.Empty;
				if (value.EditedFileData.Value != null)
				{
					imagePath = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
					Image image = Image.FromStream(new MemoryStream(value.EditedFileData.Value));
					if (image.Width > MAX_IMAGE_SIZE)
					{
						Image temp = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(value.EditedFileData.Value, MAX_IMAGE_SIZE, int.MaxValue)));
						image.Dispose();
						image = temp;
					}
					image.Save(imagePath);
					width = image.Width.ToString();
					height = image.Height.ToString();
					image.Dispose();
				}
				// "guid?path?width?height", split again by UpdateFrontPageImage.
				return string.Format("{0}?{1}?{2}?{3}", guid, imagePath, width, height);
			};

			if (frontPageImageSetup == null)
			{
				frontPageImageSetup = new MultiImageSetup<FrontPagePicture>(UpdateFrontPageImage);
			}
			return new BindableListWithElementTypeItemChanged("frontImage", DataStore.FrontPagePicture.Entities, html, frontPageImageSetup,
				HTMLFormatType.MultiImage, "frontImage", MAX_IMAGE_SIZE.ToString(), ElementType.WebImageSrc, null);
		}

		/// <summary>
		/// With no picture the placeholder is shown at 434x400.
		/// </summary>
		static void UpdateFrontPageImage(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, FrontPagePicture> bindableList, string linkQuery)
		{
			string image = DEFAULT_IMAGE;
			string width = "434";
			string height = "400";
			if (!string.IsNullOrEmpty(imageStr))
			{
				string[] parts = imageStr.Split(new char[] { '?' });
				imageList.Add(parts[1]);
				image = string.Format("{0}?{1}", parts[0], parts[1]);
				width = parts[2];
				height = parts[3];
			}
			imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "", image, width, height));
		}

		/// <summary>
		/// Writes data.xml, the slideshow's list of the pictures of shown dogs, each resized into
		/// the template folder and captioned with its dog's name; with none, the placeholder.
		/// </summary>
		void SetupFrontPageSlideShow()
		{
			TemplateDataServices.CopyBinaryFileToTemplatePath(DEFAULT_IMAGE, "photos." + DEFAULT_IMAGE);

			XmlDocument photos = new XmlDocument();
			XmlElement root = photos.CreateElement("photo");
			photos.AppendChild(root);
			foreach (Picture p in DataStore.Pictures.Entities.Values)
			{
				if (p.OriginalFileData.Value == null)
				{
					continue;
				}
				string caption = null;
				foreach (DogPicture dp in p.PictureDogPictures.Values)
				{
					if (dp.Dog.Child.ShowOnWebsite.Value)
					{
						caption = dp.Dog.Child.GetDisplayName();
						break;
					}
				}
				if (caption == null)
				{
					continue;
				}

				string name = string.Format("{0}.jpg", p.Id.ToString());
				string photoPath = _slideshowDir + name;
				Image image;
				// A photo already in the folder was shrunk before.
				if (File.Exists(photoPath))
				{
					image = Image.FromFile(photoPath);
				}
				else
				{
					image = Image.FromStream(new MemoryStream(p.OriginalFileData.Value));
					if (image.Width > MAX_IMAGE_SIZE)
					{
						Image resized = new Bitmap(image, MAX_IMAGE_SIZE, (int)((double)image.Height / image.Width * MAX_IMAGE_SIZE));
						image.Dispose();
						image = resized;
					}
					using (FileStream file = File.Create(photoPath))
					{
						image.Save(file, ImageFormat.Jpeg);
					}
				}
				AddPhoto(root, name, image.Width, image.Height, caption);
				image.Dispose();
				_frontPageImages.Add(name);
			}
			if (!root.HasChildNodes)
			{
				AddPhoto(root, DEFAULT_IMAGE, 434, 400, "No image found in database.");
			}
			photos.Save(_slideshowDir + XML_NAME);
		}

		static void AddPhoto(XmlElement root, string name, int width, int height, string caption)
		{
			XmlElement file = root.OwnerDocument.CreateElement("file");
			file.SetAttribute("name", name);
			file.SetAttribute("width", width.ToString());
			file.SetAttribute("height", height.ToString());
			file.SetAttribute("caption", caption);
			root.AppendChild(file);
		}

		public override void UnRegisterEvents()
		{
			CatTemplateUserSpecificWebSiteSettings.Dispose();
			DataStore.WebSiteSettings.FrontPageStyleSetting.ValueChanged -= new EventHandler<EventArgs>(FrontPageStyleSetting_ValueChanged);

			// The slideshow's files are removed once the front page shows a single picture.
			if (_frontPgStyle == WebSiteSettings.FrontPageStyle.SinglePicture)
			{
				foreach (string s in _frontPageImages)
				{
					File.Delete(_slideshowDir + s);
				}
				File.Delete(_slideshowDir + XML_NAME);
			}
			_frontPageImages.Clear();

			if (_frontPicture != null)
			{
				_frontPicture.Dispose();
			}
			_frontPageHtml.Dispose();
			_categoryList.Dispose();
			_categoryMenu.Dispose();
		}

		public override void Update()
		{
		}

		public override void SetEntity(IEntity e)
		{
		}

		public override string UploadFileName
		{
			get { return "index.html"; }
		}

		public override IEntity GetEntity()
		{
			return null;
		}

		/// <summary>
		/// Every start page handler equals any other: each shows the same page.
		/// </summary>
		public override bool Equals(IPageHandler iPageHandler)
		{
			return (iPageHandler is StartPageWizardHandler);
		}

		public override bool ForceUpdate()
		{
			return false;
		}
	}
}
