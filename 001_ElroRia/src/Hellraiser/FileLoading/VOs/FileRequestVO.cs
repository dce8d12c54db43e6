/*
 * Describes one queued file request with its path, version, priority and size. Its ordering puts
 * higher priorities first.
 */
using ElroRia.Hellraiser.FileLoading.Enums;

namespace ElroRia.Hellraiser.FileLoading.VOs {
    public class FileRequestVO : System.IComparable<FileRequestVO> {
        public bool isValid = true;

        public FileRequestVO(string path, string streamingAssetsPath, AssetVersionVO version, EFileDownloadPriority priority, int fileSize,
            bool inStreamingAssets) {
            Path = path;
            StreamingAssetsPath = streamingAssetsPath;
            Version = version;
            Priority = priority;
            FileSize = fileSize;
            isInStreamingAssets = inStreamingAssets;
        }

        public string Path { get; private set; }

        public string StreamingAssetsPath { get; private set; }

        public AssetVersionVO Version { get; private set; }

        public EFileDownloadPriority Priority { get; private set; }

        public int FileSize { get; private set; }

        public bool isInStreamingAssets { get; private set; }

        // sorting high to low
        public int CompareTo(FileRequestVO other) {
            // A null other counts as smaller, so nulls sort ahead of real requests.
            if (other == null) {
                return 1;
            }
            // Negating the enum comparison reverses the order, so a larger Priority value returns
            // negative and sorts first. FileDataModel relies on this to read the head at index 0.
            return -Priority.CompareTo(other.Priority);
        }
    }
}
