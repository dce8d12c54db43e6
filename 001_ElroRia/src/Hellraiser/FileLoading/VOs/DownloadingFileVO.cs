using System.Diagnostics;

namespace ElroRia.Hellraiser.FileLoading.VOs {
    /// <summary>
    /// Mutable progress entry. DownloadingListVO sets DownloadedBytes and LoadCompleted in place.
    /// </summary>
    public class DownloadingFileVO {
        public string AssetBundleName;
        public int TotalBytes; // maximum amount of bytes downloaded if not from cache
        public int DownloadedBytes;
        public string Path;
        public bool LoadCompleted;
        public bool LoadedFromCache;
        public Stopwatch Stopwatch; // measures the duration of the download
    }
}
