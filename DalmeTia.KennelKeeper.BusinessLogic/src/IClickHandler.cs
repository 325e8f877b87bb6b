/*
 * Turns a click in the website preview into the page to show.
 */
using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public interface IClickHandler
	{
		IPageHandler ProcessWebPage(PreviewEventArgs clickArgs);
	}
}
