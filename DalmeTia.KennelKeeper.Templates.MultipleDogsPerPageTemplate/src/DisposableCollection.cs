/*
 * Collection of disposable items that disposes every item whenever it is cleared; Dispose simply
 * clears it, releasing all its contents.
 */
using System;
using System.Collections.ObjectModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	public class DisposableCollection<T> : Collection<T>, IDisposable where T : IDisposable
	{
		#region IDisposable Members

		public void Dispose()
		{
			this.ClearItems();
		}

		#endregion

		protected override void ClearItems()
		{
			foreach (T item in this)
			{
				item.Dispose();
			}

			base.ClearItems(); ;
		}
	}
}
