using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// One page of the website as the preview shows it.
	/// </summary>
	public interface IPageHandler
	{
		DisplayWebPageResult DisplayWebPage();
		void UnRegisterEvents();
		bool Equals(IPageHandler iPageHandler);
		bool ForceUpdate();
	}
}
