/*
 * Tracks the byte progress of a set of downloads keyed by path and sums the per-file counts into
 * one overall fraction.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.FileLoading.VOs {
    public class DownloadingListVO {
        private int totalBytes;
        private Dictionary<string, DownloadingFileVO> DownloadingFiles = new Dictionary<string, DownloadingFileVO>();

        public DownloadingListVO() {
        }

        /// <summary>
        /// A duplicate path throws from Dictionary.Add.
        /// </summary>
        public void Add(string pPath, DownloadingFileVO pVO) {
            DownloadingFiles.Add(pPath, pVO);

            //	only files not loaded from cache count for progress calculation
            if (!pVO.LoadedFromCache) {
                totalBytes += pVO.TotalBytes;
            }
        }

        /// <summary>
        /// Unknown paths are ignored here and in Complete. Complete only sets the flag and does not
        /// change progress.
        /// </summary>
        public void Update(string pPath, int pDownloadedBytes) {
            if (DownloadingFiles.ContainsKey(pPath)) {
                DownloadingFiles[pPath].DownloadedBytes = pDownloadedBytes;
            }
        }

        public void Complete(string pPath) {
            if (DownloadingFiles.ContainsKey(pPath)) {
                DownloadingFiles[pPath].LoadCompleted = true;
            }
        }

        /// <summary>
        /// Cached files add nothing to the total, yet their DownloadedBytes still count in the
        /// numerator. For example, downloads of 100 and 300 bytes at 50 and 150 give 200/400 = 0.5.
        /// With a total of 0 the float division yields NaN or infinity rather than an exception.
        /// </summary>
        public float GetProgress() {
            int currentBytes = GetCurrentBytes();
            int totalBytes = GetTotalBytes();
            return (float)currentBytes / (float)totalBytes;
        }

        public int GetTotalBytes() {
            return totalBytes;
        }

        public int GetCurrentBytes() {
            int currentBytes = 0;
            foreach (DownloadingFileVO eachFileVO in DownloadingFiles.Values) {
                currentBytes += eachFileVO.DownloadedBytes;
            }
            return currentBytes;
        }
    }
}
