namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Process-wide flags that record whether the image and journal image syncs have finished.
    /// Both start true: no sync runs until the front page starts one.
    /// </summary>
    public static class GenerateImages
    {
        static bool syncImages = true;
        static bool syncJournalImages = true;

        public static bool SyncComplete { get { return syncImages; } set { syncImages = value; } }
        public static bool SyncJournalComplete { get { return syncJournalImages; } set { syncJournalImages = value; } }        

    }
}
