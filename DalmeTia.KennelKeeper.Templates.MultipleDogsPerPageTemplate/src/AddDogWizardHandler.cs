/*
 * Builds the web page for one dog in a template that shows every shown dog of a category on the
 * same page. The constructor takes the dog from whichever wizard opened the handler.
 * DisplayWebPage either passes a hidden dog to AddDogWizardNullHandler, or makes the first shown
 * dog of the category the root of the page, lays out numbered containers for the other dogs of
 * that category and binds the root dog's fields. The bindable fields and _queryDetails are shared
 * state: DisplayWebPage creates them, DisposeLocalEvents tears them down, and the two event
 * handlers chain those calls to redraw. _queryDetails can also be filled by QueryInfo before a
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;

using System.Collections;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	public class AddDogWizardHandler : DefaultPageHandler, IPageHandler
	{
		/// <summary>
		/// Holds the dog the page is built around. DisplayWebPage can replace it with another dog
		/// of the same category, so after a redraw it may differ from the dog the wizard supplied.
		/// </summary>
		protected Dog dog; // used to bind to elements
		/// <summary>
		/// Pictures larger than this box are shrunk to fit it before they are written to disk. The
		/// width is also passed to the picture binding.
		/// </summary>
		const int MAX_IMAGE_WIDTH = 545;
		const int MAX_IMAGE_HEIGHT = 468;
		BindableElement<string> _registeredDogName;
		BindableElement<string> _description;
		BindableElement<DateTime?> _dateOfBirth;
		BindableElement<DateTime?> _dateOfDeath;
		BindableListWithElementType<Person> _owners;
		BindableListWithElementType<Person> _breeders;
		BindableListWithElementTypeAndDogList<Dog> _offsprings;
		BindableListWithElementType<DogPicture> _pictures;
		BindableElementDisplayParents<Dog, Dog> _parents;
		/// <summary>
		/// Holds a pending query that DisplayWebPage turns into a scroll to an anchor; it is
		/// cleared once used.
		/// </summary>
		QueryInfoData _queryDetails;
		/// <summary>
		/// Set only by QueryInfo and cleared by DisposeLocalEvents; ForceUpdate returns it.
		/// </summary>
		bool _forceUpdate;
		bool _nullTemplateInUse;
		IPageHandler _nullTemplateDogWizard;
		/// <summary>
		/// Holds the bindings for the other dogs of the category, which are replaced on each full
		/// redraw.
		/// </summary>
		DisposableCollection<SetupBindableDogElements> bindableDogElements;
		UpdateBindableHtmlElementFormat _pictureLinks;
		string _categoryLink;
		/// <summary>
		/// Records the dog whose events were attached, so that UnRegisterEvents detaches from that
		/// dog even after dog has been replaced.
		/// </summary>
		Dog _subscribedDog;

		public AddDogWizardHandler(IWizard wiz)
		{
			if (wiz != null) {
				// The checks use exact runtime types, so a subclass of these wizards leaves dog
				// null, and DisplayWebPage then draws nothing.
				if (wiz.GetType() == typeof(AddDogWizard)) {
					dog = ((AddDogWizard)wiz).Dog;
				}
				else if (wiz.GetType() == typeof(EditDogWizard)) {
					dog = ((EditDogWizard)wiz).Dog;
				}
				else if (wiz.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>)) {
					dog = ((AdjustPictureDimensionsWizard<DogPicture, Dog>)wiz).EntityPicture.Dog.Child;
				}
				bindableDogElements = null;
				_categoryLink = string.Empty;
			}
		}

		/// <summary>
		/// Returns an anchor prefix of the form "&lt;id&gt;#" that names the category page holding
		/// a dog. It uses the id of the first shown dog in the same category, or the dog's own id
		/// if no dog in the category is shown. For example, if dog X is in category C and Y is the
		/// first shown dog of C, the result is "Y#".
		/// </summary>
		string GetCategoryLinkGivenDog(Dog dog)
		{
			if (dog == null) {
				// this is used for finding the parents so if there is not one, then we want to go back to the current dog's page
				return string.Empty;
			}
			string catLink = string.Format("{0}#", dog.Id.ToString());
			foreach (Dog d in DataStore.Dogs.Entities.Values) {
				// The dog itself can be the first match when it is shown, in which case its own id
				// is kept.
				if (dog.Category.Child == d.Category.Child && d.ShowOnWebsite.Value) {
					catLink = string.Format("{0}#", d.Id.ToString());
					break;
				}
			}
			return catLink;
		}

		/// <summary>
		/// Draws the whole page, or hands off to the null handler. The teardown in
		/// DisposeLocalEvents assumes this method completed a full draw first, because that is
		/// where the bindable fields are assigned.
		/// </summary>
		public override DisplayWebPageResult DisplayWebPage ()
		{
			if (dog == null) {
				return DisplayWebPageResult.NeitherSyncNorUpdateClientSideHash;
			}
			// Subscribes to the dog's events only once, however often the page is redrawn. The
			// subscribed dog is cleared again in UnRegisterEvents.
			if (_subscribedDog == null) {
				_subscribedDog = dog;
				dog.ShowOnWebsite.ValueChanged += new EventHandler<EventArgs>(ShowOnWebsite_ValueChanged);
				dog.Category.Changed += new EventHandler<EventArgs>(CurrentDogCategoryChanged);
			}
			// The flag is recomputed on every draw; DisposeLocalEvents uses it to decide what to
			// tear down.
			_nullTemplateInUse = !dog.ShowOnWebsite.Value;
			if (_nullTemplateInUse) {
				// this catches when the showOnWebsite value is false
				_nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
				_nullTemplateDogWizard.DisplayWebPage();
				return DisplayWebPageResult.NeitherSyncNorUpdateClientSideHash;
			}

			// go to the main category template page
			updateWeb.GoToUrl("dog.htm");
			// The loop finds the first shown dog of the category. That dog becomes the root of the
			// page and gives the menu link and _categoryLink.
			CatTemplateUserSpecificWebSiteSettings.Update();
			foreach (Dog d in DataStore.Dogs.Entities.Values) {
				if (dog.Category.Child == d.Category.Child && d.ShowOnWebsite.Value) {
					new UpdateNonBindableElement(ElementType.LinkUsingHref, "categoryMenu", "GUID." + d.Id.ToString() + ".html");
					_categoryLink = string.Format("{0}#", d.Id.ToString());
					if (dog.Equals(d)) {
						break;
					}
					// When the requested dog is not first in its category, the page is built
					// around the first dog instead. The requested dog's id goes into a query so
					// that the end of this method scrolls to it.
					_queryDetails = new QueryInfoData(QueryType.AdditionalPicture, dog.Id.ToString(), false);
					dog = d;
					break;
				}
			}
			// setup the dog containers that show the other dogs we want to see for this category
			List<Dog> dogList = new List<Dog>();
			// The remaining shown dogs of the category are the ones drawn in the numbered
			// containers below the root dog.
			foreach (Dog d in DataStore.Dogs.Entities.Values) {
				if (!d.Equals(dog) && dog.Category.Child == d.Category.Child && d.ShowOnWebsite.Value) {
					dogList.Add(d);
				}
			}
			// Old per-dog bindings are disposed before new ones are made, so a redraw does not
			// leave stale bindings behind.
			if (this.bindableDogElements != null) {
				this.bindableDogElements.Dispose();
			}
			this.bindableDogElements = new DisposableCollection<SetupBindableDogElements>();

			// Numbering starts at 1 because index 0 belongs to the root dog, as in "scroll0" and
			// the "0" passed to the picture links. With three other dogs, the suffixes are 1, 2
			// and 3, giving ids such as "RegNameAuto2" and "workId2".
			int catLinkArrayCount = 1;

			foreach (Dog d in dogList) {
				HtmlDogFormat dogFormat = new HtmlDogFormat();
				dogFormat.OrderedParentContainerNames = new ArrayList(4);
				dogFormat.OrderedParentContainerNames.Add(new HtmlElementFormat(ElementType.ConvertStringToElement, string.Empty, d.Id.ToString()));
				dogFormat.OrderedParentContainerNames.Add(new HtmlElementFormat(ElementType.ConvertStringToElement, "work", "workId" + catLinkArrayCount));
				dogFormat.OrderedParentContainerNames.Add(new HtmlElementFormat(ElementType.ConvertStringToElement, "workText", "workTextId" + catLinkArrayCount));
				dogFormat.OrderedParentContainerNames.Add(new HtmlElementFormat(ElementType.ConvertStringToElement, "workContainer", "workContainerId" + catLinkArrayCount));
				dogFormat.DogElementFormat = new List<HtmlElementFormat>();
				dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerText, string.Empty, "RegNameAuto" + catLinkArrayCount));
				dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, string.Empty, string.Empty));
				// Each optional section is added only when the dog has the data and the matching
				// website setting is on.
				if (d.DateOfBirth.Value.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDob.Value) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "DOBAuto" + catLinkArrayCount));
				}
				if (d.DateOfDeath.Value.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDod.Value) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "DODAuto" + catLinkArrayCount));
				}
				if (d.Owners.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOwners.Value) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "OwnedAuto" + catLinkArrayCount));
				}
				if (d.Breeders.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowBreeders.Value) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "BredAuto" + catLinkArrayCount));
				}
				// One parent is enough to add the parents list.
				if (d.Sire.Child != null || d.Dam.Child != null) {
					if (MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowParents.Value) {
						dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.BulletedDogList, "primary", catLinkArrayCount.ToString()));
					}
				}
				if (d.Offspring.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOffspring.Value) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.LinkedIdBulletedDogList, "primary", catLinkArrayCount.ToString()));
				}
				dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "DogSummaryAuto" + catLinkArrayCount));
				dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "DogPedigreeAuto" + catLinkArrayCount));
				// Picture titles and links are added only for dogs with two or more pictures.
				if (d.DogPictures.Count > 1) {
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.InnerHtml, "primary", "DogPictureTitleAuto" + catLinkArrayCount));
					dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.GetDogImageLinksAndPositionInfo, catLinkArrayCount.ToString(), d.DogPictures.Values.Count.ToString()));
				}

				new UpdateHtmlElementFormat(ElementType.UpdateDogInformation, "content", dogFormat);
				// Each binding gets the same numeric suffix as its containers, so its updates land
				// in that dog's elements.
				bindableDogElements.Add(new SetupBindableDogElements(d, catLinkArrayCount.ToString(), _categoryLink));
				catLinkArrayCount++;
			}

			// The root dog's id is passed here; the shared element ids below, without a suffix,
			// are all bound to this root dog.
			new UpdateNonBindableElement(ElementType.CopyInnerHtml, "rootDogId", dog.Id.ToString());

			// setup the page based on the current offspring, parents, category etc

			//Setup registered dog name
			_registeredDogName = new BindableElement<string>(ElementType.InnerText, "regDogName", dog.GetDisplayNameCalculatedField());

			//Setup description
			_description = new BindableElement<string>(ElementType.InnerHtml, "DogSummary", dog.Description);

			//Setup date of birth
			_dateOfBirth = new BindableElement<DateTime?>(ElementType.InnerHtml, "DOB", "Date of Birth: ", dog.DateOfBirth,
				delegate(DateTime? value)
					{
						if (value.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDob.Value) {
							new UpdateNonBindableElement(ElementType.CopyInnerHtml, "DOBNone", "DOB");
						}
						// A null value formats as an empty string. A date shows the full month
						// name, a two-digit day and a four-digit year.
						return string.Format("{0:MMMM dd, yyyy}", value);
					});

			//Setup date of death
			_dateOfDeath = new BindableElement<DateTime?>(ElementType.InnerHtml, "DOD", "Date of Death: ", dog.DateOfDeath,
				delegate(DateTime? value)
					{
						if (value.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDod.Value) {
							new UpdateNonBindableElement(ElementType.CopyInnerHtml, "DODNone", "DOD");
						}
						return string.Format("{0:MMMM dd, yyyy}", value);
					});

			//Setup owner
			_owners = new BindableListWithElementType<Person>("owned",
				dog.Owners, "Owned by: ", 
				delegate(Person value, Guid guid) 
				{
					string owner = string.Empty;
					if (value != null) {
						owner = value.DisplayName.Value;
					}
					// The CopyInnerHtml between "ownedNone" and "owned" is issued only for a
					// non-empty name when owners are enabled. The delegate below issues the same
					// copy with the two ids swapped.
					if (!string.IsNullOrEmpty(owner) && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOwners.Value) {
						new UpdateNonBindableElement(ElementType.CopyInnerHtml, "ownedNone", "owned");
					}
					return owner;
				},
				delegate { return "CLEARENTRY"; },
				delegate
				{
					new UpdateNonBindableElement(ElementType.CopyInnerHtml, "owned", "ownedNone");
				}, HTMLFormatType.DisplayMultiItemCommaSpaceString, ElementType.InnerHtml);

			//Setup breeder
			_breeders = new BindableListWithElementType<Person>("bred",
				dog.Breeders, "Bred by: ",
				delegate(Person value, Guid guid)
				{
					string breeder = string.Empty;
					if (value != null) {
						breeder = value.DisplayName.Value;
					}
					if (!string.IsNullOrEmpty(breeder) && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowBreeders.Value) {
						new UpdateNonBindableElement(ElementType.CopyInnerHtml, "bredNone", "bred");
					}
					return breeder;
				},
				delegate { return "CLEARENTRY"; },
				delegate
				{
					new UpdateNonBindableElement(ElementType.CopyInnerHtml, "bred", "bredNone");
				}, HTMLFormatType.DisplayMultiItemCommaSpaceString, ElementType.InnerHtml);

			//Setup offspring
			_offsprings = new BindableListWithElementTypeAndDogList<Dog>(dog.Offspring, 
				delegate(Dog value, Guid guid) 
				{
					// The CopyInnerHtml runs only for a non-null offspring when offspring display
					// is on.
					if (value != null && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOffspring.Value) {
						new UpdateNonBindableElement(ElementType.CopyInnerHtml, "offDispNone", "offDisp");
					}
					string displayName = value.GetDisplayName();
					// The link joins the offspring's category page prefix with the binding's guid,
					// for example "Y#" followed by the guid.
					return new BasicDogInfoContainer(GetCategoryLinkGivenDog(value) + guid.ToString(), displayName, value.ShowOnWebsite.Value);
				}, ElementType.LinkedIdBulletedDogList, 
				new DogListWebsiteInfo("offTitle", "offsprings", HTMLFormatType.DisplayMultiItemCommaSpaceString));

			//Setup parents
			_parents = new BindableElementDisplayParents<Dog, Dog>(dog.Sire, dog.Dam,
				delegate(Dog value, ParentType pType)
				{
					BasicDogInfoContainer bDogInfo = null;
					if (pType == ParentType.Sire || pType == ParentType.Dam) {
						if (value != null) {
							string displayName = value.GetDisplayName();
							// Unlike offspring, parent links use the parent's Id after the
							// category prefix.
							bDogInfo = new BasicDogInfoContainer(GetCategoryLinkGivenDog(value) + value.Id.ToString(), displayName, value.ShowOnWebsite.Value);
						}
					}

					if (bDogInfo != null && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowParents.Value) {
						new UpdateNonBindableElement(ElementType.CopyInnerHtml, "parDispNone", "parDisp");
					}

					return bDogInfo;
				}, ElementType.BulletedDogList, 
				new DogListWebsiteInfo("parTitle", "parents", HTMLFormatType.DisplayMultiItemCommaSpaceString));

			_pictureLinks = new UpdateBindableHtmlElementFormat(ElementType.UpdateDogInformation, "DogImageLinks", dog.DogPictures,
				delegate(int numImages) 
				{
					HtmlDogFormat dogFormat = new HtmlDogFormat();
					dogFormat.OrderedParentContainerNames = new ArrayList();
					dogFormat.DogElementFormat = new List<HtmlElementFormat>();

					// With zero or one picture, no link entry is added. With two or more, one
					// entry is added under index "0" for the root dog, carrying the picture count.
					if (numImages <= 1) {
						new UpdateNonBindableElement(ElementType.InnerHtml, "Pictures", "DogPictureTitleAuto");
					}
					else {
						new UpdateNonBindableElement(ElementType.InnerHtml, "DogPictureTitleAuto", "Pictures");
						dogFormat.DogElementFormat.Add(new HtmlElementFormat(ElementType.GetDogImageLinksAndPositionInfo, "0", numImages.ToString()));
					}

					return dogFormat;
				});

			// Issues a DisableDivCommand for the root dog's picture area "scroll0", with
			// "workContainerId" as its last argument.
			new UpdateHtmlElementFormat(ElementType.DisableDivCommand, "scroll0", true, "workContainerId");

			// Setup pictures
			_pictures = new BindableListWithElementType<DogPicture>("scroll0", dog.DogPictures,
				delegate(DogPicture value, Guid guid) 
				{
					string imageFileName = string.Empty;
					string width = string.Empty;
					string height = string.Empty;
					// With no edited image data, the delegate returns "<id>???" with empty file,
					// width and height.
					if (value.EditedFileData.Value != null) {
						// I am using a file name, so the images will not be encoded and stored in the html
						imageFileName = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);
						// This loop spins without sleeping until GenerateImages.SyncComplete
						// becomes true, and only then reads or writes the temp file.
						while (!GenerateImages.SyncComplete)
						{}

						// The temp file is named after the picture's guid, so it is written once
						// and reused afterwards. Only its size is read back on later draws.
						if (!File.Exists(imageFileName)) {
							MemoryStream ms = new MemoryStream(value.EditedFileData.Value);
							Image img = Image.FromStream(ms);

							// If either side exceeds the limit, the image is replaced by the
							// output of ImageUtility.ZoomImageToBounds. The original is disposed
							// before the swap.
							if (img.Width > MAX_IMAGE_WIDTH || img.Height > MAX_IMAGE_HEIGHT) {
								Image resizeImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(ms.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
								img.Dispose();
								img = resizeImage;
							}

							img.Save(imageFileName);
							width = img.Width.ToString();
							height = img.Height.ToString();
							img.Dispose();
						} else {
							Image img = Image.FromFile(imageFileName);
							width = img.Width.ToString();
							height = img.Height.ToString();
							img.Dispose();
						}
					}

					// Produces "dogId?file?width?height", which SetupImagePositionInfo splits on
					// '?'.
					return string.Format("{0}?{1}?{2}?{3}", dog.Id.ToString(), imageFileName, width, height);
				},
				new MultiImageSetup<DogPicture>(SetupImagePositionInfo), HTMLFormatType.ImageArray, "scroll0", MAX_IMAGE_WIDTH.ToString(), ElementType.ImageList, null);

			//Update or place the pedigree
			new InsertPedigreeLink(ElementType.InsertMarkup, "DogPedigree", dog.Id.ToString());

			// if we haven't loaded the specific element, then the dataquerying by the user will have to wait till the full page is loaded again
			if (_queryDetails != null) {
				// Turns the pending query into an anchor and asks the page to scroll to it.
				string href = "#" + _queryDetails.Query;
				new UpdateNonBindableElement(ElementType.ScrollUsingJs, "DogPictureTitleAuto", "scrollUsingJs" + href);
				// clear it so next time, it isn't forceed down the user's throat
				_queryDetails = null;
			}
			return DisplayWebPageResult.Success;
		}

		/// <summary>
		/// Redraws the page when the dog becomes shown, or switches to the null handler when it is
		/// hidden. In both cases the current bindings are torn down first.
		/// </summary>
		void ShowOnWebsite_ValueChanged(object sender, EventArgs e)
		{
			DisposeLocalEvents();
			if (dog.ShowOnWebsite.Value) {
				DisplayWebPage();
			}
			else {
				_nullTemplateDogWizard = new AddDogWizardNullHandler(dog);
				_nullTemplateDogWizard.DisplayWebPage();
				_nullTemplateInUse = !dog.ShowOnWebsite.Value;
			}
		}

		/// <summary>
		/// A category change moves the dog to a different page, so everything is torn down and
		/// drawn again.
		/// </summary>
		void CurrentDogCategoryChanged(object sender, EventArgs e)
		{
			// unregister the local events
			DisposeLocalEvents();
			DisplayWebPage();
		}

		/// <summary>
		/// Tears down what the last draw set up. When the null handler was in use, only that
		/// handler and the per-dog bindings are released, and the method returns early. Otherwise
		/// every root-dog binding is disposed, which relies on a previous full DisplayWebPage
		/// having created them.
		/// </summary>
		void DisposeLocalEvents()
		{
			_categoryLink = string.Empty;
			// dispose the bindableDogElements
			if (bindableDogElements != null) {
				bindableDogElements.Dispose();
			}

			if (_nullTemplateInUse) {
				_nullTemplateDogWizard.UnRegisterEvents();
				_nullTemplateDogWizard = null;
				return;
			}

			// We can almost dispose everything as the display function will take us back here!!!
			_queryDetails = null;
			_forceUpdate = false;
			_registeredDogName.Dispose();
			_description.Dispose();
			_dateOfBirth.Dispose();
			_dateOfDeath.Dispose();
			_owners.Dispose();
			_breeders.Dispose();
			_offsprings.Dispose();
			_pictureLinks.Dispose();
			_pictures.Dispose();
			_parents.Dispose();
			CatTemplateUserSpecificWebSiteSettings.Dispose();
		}

		/// <summary>
		/// Detaches from _subscribedDog rather than dog, because dog may have been replaced during
		/// a draw.
		/// </summary>
		public override void UnRegisterEvents ()
		{
			if (dog == null) {
				return;
			}
			DisposeLocalEvents();
			if (_subscribedDog != null) {
				_subscribedDog.ShowOnWebsite.ValueChanged -= new EventHandler<EventArgs>(ShowOnWebsite_ValueChanged);
				_subscribedDog.Category.Changed -= new EventHandler<EventArgs>(CurrentDogCategoryChanged);
				_subscribedDog = null;
			}
		}

		public override void SetEntity(IEntity e)
		{
			// Any entity that is not a Dog sets dog to null, and DisplayWebPage then draws
			// nothing.
			dog = e as Dog;
		}

		/// <summary>
		/// Stores the query and forces an update; the next full draw scrolls to the query and
		/// clears it.
		/// </summary>
		public override void QueryInfo(QueryInfoData qInfo)
		{
			// force this settings through
			_forceUpdate = true;
			_queryDetails = qInfo;
		}

		public override void Update ()
		{}

		public override string UploadFileName
		{
			get {
				// Follows the same "GUID.<id>.html" pattern as the category menu link.
				return "GUID." + dog.Id.ToString() + ".html";
			}
		}

		public override IEntity GetEntity ()
		{
			return dog;
		}

		public override bool Equals(IPageHandler iPageHandler)
		{
			// Two handlers are equal only when both are AddDogWizardHandler instances bound to
			// equal dogs.
			if (dog == null || iPageHandler == null || !(iPageHandler is AddDogWizardHandler)) {
				return false;
			}
			return dog.Equals(iPageHandler.GetEntity() as Dog);
		}

		public override bool ForceUpdate ()
		{
			return _forceUpdate;
		}

		/// <summary>
		/// Turns one picture string into list entries. The file goes into imageList, and a
		/// '^'-joined entry goes into imageSetupList. A null imageStr still adds a setup entry,
		/// with empty link and size. For example, imageCount 0 and "ID?f.jpg?545?400" give
		/// "1^^ID?f.jpg^545^400".
		/// </summary>
		static void SetupImagePositionInfo(ref List<string> imageList, ref List<string> imageSetupList, int imageCount,
			string imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, string linkQuery)
		{
			string img = null;
			string href = string.Empty;
			string img_width = string.Empty;
			string img_height = string.Empty;

			if (imageStr != null) {
				// Parts 0 to 3 are dog id, file, width and height, in the order written by the
				// picture delegate.
				string[] imageArr = imageStr.Split('?');
				img = imageArr[1];
				imageList.Add(img);
				href = string.Format("{0}?{1}", imageArr[0], imageArr[1]);
				img_width = imageArr[2];
				img_height = imageArr[3];
			}
			// imageCount + 1 makes positions start at 1; the second field is always empty.
			imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, string.Empty, href, img_width, img_height));
		}
	}
}
