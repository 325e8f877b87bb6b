using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>Turns a bound value into the text or markup of a page element.</summary>
	public delegate string FormatHtml<T>(T value);

	/// <summary>Turns an entry and its id into the text or markup of a page element.</summary>
	public delegate string FormatHtmlWithGuid<T>(T value, Guid id);

	/// <summary>Markup shown when a list has no entries.</summary>
	public delegate string FormatEmptyHtml();

	/// <summary>Runs after an empty list has been shown.</summary>
	public delegate void PostEmptyHtml();

	/// <summary>The dog entry a list shows for an entry, or null to leave it out.</summary>
	public delegate BasicDogInfoContainer FormatPreviewInfo<T>(T value, Guid id);

	/// <summary>The dog entry shown for a dog's sire or dam, or null to leave it out.</summary>
	public delegate BasicDogInfoContainer FormatParentsList<T>(T value, ParentType parentType);

	/// <summary>The layout of a dog's pictures for the given number of pictures.</summary>
	public delegate HtmlDogFormat GetDogImageFormatList(int pictureCount);

	/// <summary>Adds a change handler to an entry, or removes it.</summary>
	public delegate void RegisterDog<T>(T value, EventHandler<EntityEventArgs<T>> handler, RegistrationType registrationType) where T : Entity<T>, new();

	/// <summary>The entry a list shows first, or null for none.</summary>
	public delegate BasicDogInfoContainer AddFirstDogInCategory();

	/// <summary>Whether a change to a dog concerns the list of the current selection.</summary>
	public delegate bool UpdateBindableListRequired<T>(T current, Dog changed);

	/// <summary>The members of the selected parent.</summary>
	public delegate IBindableDictionary<Guid, TChild> RetrieveMembersOfTemplate<TParent, TChild>(TParent selection);

	/// <summary>The entries of a store that a list shows.</summary>
	public delegate IBindableDictionary<Guid, T> RetrieveMembersOfTemplate2<T>(ICollection<T> all);

	/// <summary>Adds one entry to a picture list; imageSetupList is what the page gets.</summary>
	public delegate void MultiImageSetup<T>(ref List<string> imageList, ref List<string> imageSetupList, int imageIndex, string formattedImage, bool displayNewItem, IBindableDictionary<Guid, T> list, string linkQuery);

	/// <summary>MultiImageSetup that also knows whether the site is being generated.</summary>
	public delegate void MultiImageSetupWithUpload<T>(ref List<string> imageList, ref List<string> imageSetupList, int imageIndex, string formattedImage, bool displayNewItem, IBindableDictionary<Guid, T> list, string linkQuery, bool uploadMode);
}
