using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// The kind of page a preview link leads to. Each template names the same kinds in its own
	/// words, so the other names are aliases of the six kinds the preview control understands.
	/// </summary>
	public enum LinkType
	{
		None,
		FromGuidId,
		FromCategoryId,
		FromPedigreeId,
		FromCategoryName,
		Menu,
		Settings,

		Dog = FromGuidId,
		Dogs = FromGuidId,
		DogInformation = FromGuidId,
		DOG_LINK = FromGuidId,
		HTMLUrl = FromGuidId,
		HyperLink = FromGuidId,

		Category = FromCategoryId,
		DogCategory = FromCategoryId,
		LinkTo = FromCategoryId,
		SelfDirectory = FromCategoryId,
		RatherSelectionTag = FromCategoryId,

		Pedigree = FromPedigreeId,
		DogPedigree = FromPedigreeId,
		PEDIGREE = FromPedigreeId,

		CategoryList = FromCategoryName,
		DisplayCategory = FromCategoryName,

		NXTPRVU = Menu,
		PageOther = Menu,
		Other = Menu,

		CSS = Settings,
		SideMenuClick = Settings,
		WebSiteSettings = Settings
	}
}
