using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// What a page handler did when asked to show its page: the page was shown, or there is
	/// nothing to show (generation then skips the page). The other names are the templates' own
	/// words for these two.
	/// </summary>
	public enum DisplayWebPageResult
	{
		Success,
		PassToNextHandler,

		Updated = Success,
		UpdateWindow = Success,
		ShowPage = Success,
		OK = Success,
		SiteUpdated = Success,
		DisplayWebPageOk = Success,
		DisplayWebPageSuccess = Success,
		TraverseToChildren = Success,
		Sucessful = Success,
		Successful = Success,
		Sync = Success,
		FormNotSet = Success,
		DoneNoProblems = Success,
		SUCCESS = Success,
		Completed = Success,
		Result_OK = Success,

		DataNotAvailable = PassToNextHandler,
		Error = PassToNextHandler,
		None = PassToNextHandler,
		NoAction = PassToNextHandler,
		DogNotSet = PassToNextHandler,
		NoDogSet = PassToNextHandler,
		DefaultPageSelected = PassToNextHandler,
		DontCreatePageOnWebsite = PassToNextHandler,
		NoDataToDisplay = PassToNextHandler,
		DisplayWebPageFailureTypeOne = PassToNextHandler,
		DoNotTraverseToChild = PassToNextHandler,
		NeitherSyncNorUpdateClientSideHash = PassToNextHandler,
		DoNotShowOnWesbite = PassToNextHandler,
		HiddenByUnlistedParent = PassToNextHandler,
		FAILED = PassToNextHandler,
		ONLY_CREATE_WEBPAGE = PassToNextHandler
	}
}
