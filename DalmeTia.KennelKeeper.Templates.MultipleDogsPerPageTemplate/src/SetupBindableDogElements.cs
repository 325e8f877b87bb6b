/*
 * Builds the bindable page elements for one dog's section of a web page, giving each element an id
 * made of a fixed prefix plus the caller's suffix. The constructor creates all of them at once.
 * The optional ones (dates, owners, breeders, offspring, parents) are created only when the dog
 * has that data and the matching website setting is on. Pictures pass through two delegates: one
 * writes a scaled JPEG to the temp folder and encodes its path and size as a '?'-joined string,
 * and the other splits that string into setup entries. Dispose releases each element that was
 * created.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Web;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	public class SetupBindableDogElements : IDisposable
	{
		#region Data Members
		Dog dog;
		string suffix;
		/// <summary>
		/// Name, description and pictures are always set by the constructor; the other elements
		/// stay null when their condition fails, and Dispose relies on that.
		/// </summary>
		BindableElement<string> _registeredDogName;
		BindableElement<string> _description;
		BindableElement<DateTime?> _dateOfBirth;
		BindableElement<DateTime?> _dateOfDeath;
		BindableListWithElementType<Person> _ownedDogs;
		BindableListWithElementType<Person> _bredDogs;
		BindableListWithElementTypeAndDogList<Dog> _offsprings;
		BindableListWithElementType<DogPicture> _pictures;
		BindableElementDisplayParents<Dog, Dog> _parents;
		string _categoryLink;
		#endregion

		#region Constructor
		/// <summary>
		/// Elements are built immediately, and the suffix is appended to every element id created
		/// during setup.
		/// </summary>
		public SetupBindableDogElements(Dog dog, string suffix, string catLink)
		{
			this.dog = dog;
			this.suffix = suffix;
			_categoryLink = catLink;

			SetupDogElements();
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Returns "&lt;id&gt;#" for the first website-visible dog found with the same category as
		/// the given dog, or the dog's own id if none matches, and an empty string for null. For
		/// example, if dog A shares a category with visible dog B and B is found first, the result
		/// is "B#".
		/// </summary>
		string GetCategoryLinkGivenDog(Dog dog)
		{
			if (dog == null)
			{
				return string.Empty;
			}

			string retStr = string.Format("{0}#", dog.Id.ToString());

			foreach (Dog tempDog in DataStore.Dogs.Entities.Values)
			{
				if (dog.Category.Child == tempDog.Category.Child && tempDog.ShowOnWebsite.Value)
				{
					retStr = string.Format("{0}#", tempDog.Id.ToString());
					break;
				}
			}

			return retStr;
		}

		private void SetupDogElements()
		{
			FormatPreviewInfo<Dog> formatPreviewInfo = null;
			FormatParentsList<Dog> formatParentsList = null;

			_registeredDogName = new BindableElement<string>(ElementType.DogName, "RegNameAuto" + suffix, dog.GetDisplayNameCalculatedField());
			_description = new BindableElement<string>(ElementType.Contents, "DogSummaryAuto" + suffix, dog.Description);

			// The birth date is shown only when it is present and ShowDob is on, and it is
			// formatted like "March 05, 2010".
			DateTime? date = dog.DateOfBirth.Value;
			if (date.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDob.Value)
			{
				_dateOfBirth = new BindableElement<DateTime?>(ElementType.Contents, "DOBAuto" + suffix, "Date of Birth: ", dog.DateOfBirth,
					delegate(DateTime? value)
					{
						return string.Format("{0:MMMM dd, yyyy}", value);
					}
				);
			}

			if (dog.DateOfDeath.Value.HasValue && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowDod.Value)
			{
				_dateOfDeath = new BindableElement<DateTime?>(ElementType.Contents, "DODAuto" + suffix, "Date of Death: ", dog.DateOfDeath,
					delegate(DateTime? value)
					{
						return string.Format("{0:MMMM dd, yyyy}", value);
					}
				);
			}

			if (dog.Owners.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOwners.Value)
			{
				_ownedDogs = new BindableListWithElementType<Person>("OwnedAuto" + suffix, dog.Owners, "Owned by: ",
					delegate(Person value, Guid guid)
					{
						string tempStr = string.Empty;

						if (value != null)
						{
							tempStr = value.DisplayName.Value;
						}

						return tempStr;
					}, HTMLFormatType.HTMLThreeLines, ElementType.Contents);
			}

			if (dog.Breeders.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowBreeders.Value)
			{
                _bredDogs = new BindableListWithElementType<Person>("BredAuto" + suffix, dog.Breeders, "Bred by: ",
					delegate(Person value, Guid guid)
					{
						string tempStr = string.Empty;

						if (value != null)
						{
							tempStr = value.DisplayName.Value;
						}

						return tempStr;
					}, HTMLFormatType.HTMLThreeLines, ElementType.Contents);
			}

			if (dog.Offspring.Count > 0 && MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowOffspring.Value)
			{
				// The offspring preview link is the category link followed by the item's guid,
				// such as "B#" plus the guid text.
				if (formatPreviewInfo == null)
				{
					formatPreviewInfo = delegate(Dog value, Guid guid)
					{
						string previewValue = value.GetDisplayName();
                        return new BasicDogInfoContainer(this.GetCategoryLinkGivenDog(value) + guid.ToString(), previewValue, value.ShowOnWebsite.Value);
					};
				}
				_offsprings = new BindableListWithElementTypeAndDogList<Dog>(
					dog.Offspring, formatPreviewInfo, ElementType.RichEdit, new DogListWebsiteInfo("offTitle" + suffix, "offsprings" + suffix, HTMLFormatType.HTMLThreeLines));
			}

			SingleRelationship<Dog, Dog> sire = dog.Sire;
			SingleRelationship<Dog, Dog> dam = dog.Dam;
			// The parents element needs at least one of sire or dam to be set, and ShowParents
			// must also be on.
			if (sire.Child != null || dam.Child != null)
			{
				if (MultipleDogsPerPageTemplateDataStore.WebSiteSettings.ShowParents.Value)
				{
					if (formatParentsList == null)
					{
						// Only the sire and dam parent types produce an entry; a null parent or
						// any other type yields null.
						formatParentsList = delegate(Dog value, ParentType pType)
						{
							BasicDogInfoContainer ret = null;
							if (pType == ParentType.Sire || pType == ParentType.Dam)
							{
								if (value != null)
								{
									string previewValue = value.GetDisplayName();
                                    ret = new BasicDogInfoContainer(this.GetCategoryLinkGivenDog(value) + value.Id.ToString(), previewValue, value.ShowOnWebsite.Value);
								}
							}

							return ret;
						};
					}

					_parents = new BindableElementDisplayParents<Dog, Dog>(sire, dam, formatParentsList, ElementType.DogParents, new DogListWebsiteInfo("parTitle" + suffix, "parents" + suffix, HTMLFormatType.HTMLThreeLines));
				}
			}

			if (dog.DogPictures.Count > 0)
			{
				UpdateNonBindableElement titleSize = new UpdateNonBindableElement(ElementType.Contents, "DogPictureTitleAuto" + suffix, "Pictures");
			}

			UpdateHtmlElementFormat scrollVisible = new UpdateHtmlElementFormat(ElementType.HorizontalScrollAddNewImages, "scroll" + suffix, true, "workContainerId" + suffix);

			// Pictures wider than 545 or taller than 468 are shrunk with
			// ImageUtility.ZoomImageToBounds before saving, and 545 is also passed to the list as
			// its width.
			int MAX_IMAGE_WIDTH = 545;
			int MAX_IMAGE_HEIGHT = 468;
			_pictures = new BindableListWithElementType<DogPicture>("scroll" + suffix, dog.DogPictures,
				delegate(DogPicture value, Guid guid)
				{
					string imageName = string.Empty;
					string imageWidth = string.Empty;
					string imageHeight = string.Empty;

					if (value.EditedFileData.Value != null)
					{
						// The temp file is named after the picture's guid, so when it already
						// exists it is reused and only its width and height are read.
						imageName = string.Format("{0}{1}.jpg", Path.GetTempPath(), guid);

						// Spins until GenerateImages.SyncComplete is true before the temp file is
						// read or written.
						while (GenerateImages.SyncComplete == false)
						{
						}

						if (!File.Exists(imageName))
						{
							MemoryStream memStream = new MemoryStream(value.EditedFileData.Value);
                            Image image = Image.FromStream(memStream);
							if (image.Width > MAX_IMAGE_WIDTH || image.Height > MAX_IMAGE_HEIGHT)
							{
								Image newImage = Image.FromStream(new MemoryStream(ImageUtility.ZoomImageToBounds(memStream.ToArray(), MAX_IMAGE_WIDTH, MAX_IMAGE_HEIGHT)));
								image.Dispose();
								image = newImage;
							}

							image.Save(imageName);

							imageWidth = image.Width.ToString();
							imageHeight = image.Height.ToString();

							image.Dispose();
						}
						else
						{
							Image image = Image.FromFile(imageName);
							imageWidth = image.Width.ToString();
							imageHeight = image.Height.ToString();

							image.Dispose();
						}
					}

                    // The result is "dogId?path?width?height"; when there is no edited data, the
                    // last three parts are empty.
                    return string.Format("{0}?{1}?{2}?{3}", new object[] { this.dog.Id.ToString(), imageName, imageWidth, imageHeight });
				},
				delegate(ref List<string> imageList, ref List<string> imageSetupList, int imageCount, string imageStr, bool displayNewItem, IBindableDictionary<Guid, DogPicture> bindableList, string linkQuery)
				{
					string imageName = null;
					string imageQuery = string.Empty;
					string imageWidth = string.Empty;
					string imageHeight = string.Empty;

					// Splits the formatter's string: elms[1] is the file path added to imageList,
					// and the query keeps the dog id and the path.
					if (imageStr != null)
					{
						char[] brkChars = { '?' };
						string[] elms = imageStr.Split(brkChars);

						imageName = elms[1];
						imageList.Add(imageName);

						imageQuery = string.Format("{0}?{1}", elms[0], elms[1]);
						imageWidth = elms[2];
						imageHeight = elms[3];
					}

					// Each setup entry is "number^^query^width^height" with a 1-based number, so
					// imageCount 0 with a 545 by 400 image gives "1^^id?path^545^400".
					imageSetupList.Add(string.Format("{0}^{1}^{2}^{3}^{4}", imageCount + 1, "", imageQuery, imageWidth, imageHeight));
				},
				HTMLFormatType.HTMLScroll,
				"scroll" + suffix,
				MAX_IMAGE_WIDTH.ToString(),
				ElementType.DogPicture, null);

			InsertPedigreeLink pedLink = new InsertPedigreeLink(ElementType.CreatePedigreeSiteLinkAuto, "DogPedigreeAuto" + suffix, dog.Id.ToString());
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Name, description and pictures are disposed without a check because the constructor
		/// always creates them; the optional elements are checked for null first.
		/// </summary>
		public void Dispose()
		{
			_categoryLink = string.Empty;

			_registeredDogName.Dispose();
			_description.Dispose();

			if (_dateOfBirth != null)
			{
				_dateOfBirth.Dispose();
			}

			if (_dateOfDeath != null)
			{
				_dateOfDeath.Dispose();
			}

			if (_ownedDogs != null)
			{
				_ownedDogs.Dispose();
			}

			if (_bredDogs != null)
			{
				_bredDogs.Dispose();
			}

			if (_offsprings != null)
			{
				_offsprings.Dispose();
			}

			if (_parents != null)
			{
				_parents.Dispose();
			}

			_pictures.Dispose();
		}
		#endregion
	}
}
