namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Process-wide flags that picture rendering checks before it touches the temp image files.
	/// </summary>
	public static class GenerateImages
	{
		private static bool syncImages = true;
		private static bool syncJournalImages = true;

		/// <summary>
		/// False while the start page's background pass resizes the dog pictures; the dog page's
		/// pictures wait for it. True before any pass, so a dog page shown first does not wait.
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
	}
}
