/*
 * Two static flags, SyncComplete and SyncJournalComplete, shared by all code in the application
 * domain. Each starts false until some caller sets it.
 */
namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public static class GenerateImages
    {
        static bool syncImages;
        static bool syncJournalImages;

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
