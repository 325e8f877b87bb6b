/*
 * The overloads differ only in where the event data comes from: none, supplied by the caller, or
 * newly built.
 */
using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Raises events; a handler that is null (nothing subscribed) is skipped.
	/// </summary>
	public static class Utility
	{
		public static void FireEvent(EventHandler handler, object sender)
		{
			if (handler != null)
			{
				handler(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// TemplateDataChanged raises its preview event through this overload.
		/// </summary>
		public static void FireEvent<T>(EventHandler<T> handler, object sender, T e) where T : EventArgs
		{
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// A T is built only when there are subscribers, and all of them share that one instance.
		/// </summary>
		public static void FireEvent<T>(EventHandler<T> handler, object sender) where T : EventArgs, new()
		{
			if (handler != null)
			{
				handler(sender, new T());
			}
		}

		public static void FireEvent<T>(EventHandler handler, object sender) where T : EventArgs, new()
		{
			if (handler != null)
			{
				handler(sender, new T());
			}
		}
	}
}
