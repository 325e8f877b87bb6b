using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
	/// <summary>
	/// Process-wide flags that picture rendering checks before it touches the temp image files.
	/// </summary>
	public static class GenerateImages
	{
        #region Data Members
        // Nothing is being written until a sync starts, so pictures may be read at once.
        private static bool syncImages = true;
        private static bool syncJournalImages = true;
		#endregion

		#region Public Properties
		/// <summary>
		/// Picture formatting in SetupBindableDogElements spins until this is true, so it must be
		/// set once syncing finishes.
		/// </summary>
		public static bool SyncComplete
		{
			get { return syncImages; }
			set { syncImages = value; }
		}

		public static bool SyncJournalComplete
		{
			get { return syncJournalImages; }
			set { syncJournalImages = value; }
		}
		#endregion
	}
}
