// Stand-in for the add-in's background file sync with its online service, which can't be had here.
// With no sync service to reach, starting the sync finds nothing to exchange and returns at once.
namespace FileSync2
{
    internal class FileSyncService
    {
        private static readonly FileSyncService instance = new FileSyncService();

        public static FileSyncService GetInstance()
        {
            return instance;
        }

        public void StartAsync()
        {
        }
    }
}
