namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Process-wide flags that record whether the image and journal image syncs have finished.
    /// </summary>
    public static class GenerateImages
    {
        static bool syncImages =false;
        static bool syncJournalImages = false;

        public static bool SyncComplete { get { return syncImages; } set { syncImages = value; } }
        public static bool SyncJournalComplete { get { return syncJournalImages; } set { syncJournalImages = value; } }        

    }
}
