/*
 * Read-only record of one finished file load: its URL, duration in milliseconds, size in bytes,
 * and whether it came from cache. FileDataModel collects these in DownloadStats.
 */
namespace ElroRia.Hellraiser.FileLoading.VOs {
    public class DownloadStatsVO {
        public DownloadStatsVO(string url, int downloadDuration, int fileSizeInBytes, bool loadedFromCache = false) {
            URL = url;
            DownloadDurationInMilliseconds = downloadDuration;
            FileSizeInBytes = fileSizeInBytes;
            LoadedFromCache = loadedFromCache;
        }

        public string URL { get; private set; }

        public int DownloadDurationInMilliseconds { get; private set; }

        public bool LoadedFromCache { get; private set; }

        public int FileSizeInBytes { get; private set; }
    }
}
