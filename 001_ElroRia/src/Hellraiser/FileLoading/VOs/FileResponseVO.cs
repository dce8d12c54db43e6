/*
 * Result of one file load: the URL, the key the caller stores it under, the byte count and the
 * cache flag. The error and assetBundle fields are filled in afterwards.
 */
using ElroRia.Hellraiser.FileLoading.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.VOs {
    public class FileResponseVO {
        public string error;
        public AssetBundle assetBundle;

        public string URL;
        public string dictionaryKey;
        public int BytesDownloaded;

        /// <summary>
        /// The optional arguments default to a non-cached load of zero bytes.
        /// </summary>
        public FileResponseVO(string pURL, string pDictionaryKey, bool loadedFromCache = false, int bytesDownloaded = 0) {
            URL = pURL;
            dictionaryKey = pDictionaryKey;
            LoadedFromCache = loadedFromCache;
            BytesDownloaded = bytesDownloaded;
        }

        public EFileDownloadPriority Priority { get; private set; }
        public bool LoadedFromCache { get; private set; }
    }
}
