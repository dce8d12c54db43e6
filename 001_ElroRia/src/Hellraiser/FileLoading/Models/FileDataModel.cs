/*
 * Holds the loaded bundle version table and the platform AssetBundleManifest, and answers the file
 * loader's lookups against them. SetBundleVersions uses VersionFileParser to fill two maps. The
 * first is versions, keyed by plain bundle name. The second is nonHashedBundleNames, which maps
 * each "name_hash" entry back to its plain name. The manifest knows only hashed names, so
 * dependency and missing-bundle queries add the hash before asking it and translate the answers
 * back through nonHashedBundleNames. Both the version text and the manifest must therefore be set
 * before those queries. The class also keeps a priority-sorted request queue, whose head priority
 * is exposed as HighestQueuedPriority, and a list of download statistics.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.FileLoading.Constants;
using ElroRia.Hellraiser.FileLoading.Enums;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Models {
    public class FileDataModel {
        public List<DownloadStatsVO> DownloadStats { get; set; }
        /// <summary>
        /// Kept sorted by FileRequestVO.CompareTo with the highest priority first, so index 0 is
        /// always the head.
        /// </summary>
        private readonly List<FileRequestVO> priorityQueue = new List<FileRequestVO>();
        public EFileDownloadPriority HighestQueuedPriority { get; private set; }
        [Inject] public VersionsModel VersionModel { get; set; }
        [Inject] public AssetBundleModel AssetBundleModel { get; set; }
        /// <summary>
        /// Stays null until SetBundleVersions succeeds, and AreVersionsLoaded reads exactly that
        /// null state.
        /// </summary>
        private Dictionary<string, AssetVersionVO> versions;
        /// <summary>
        /// Maps hashed names such as "ui/menu_&lt;hash&gt;" to "ui/menu". It is filled in step with
        /// versions.
        /// </summary>
        private Dictionary<string, string> nonHashedBundleNames;
        private readonly VersionFileParser versionFileParser;
        private AssetBundleManifest platformManifest;
        public bool AreVersionsLoaded {
            get { return versions != null; }
        }
        public string BaseAssetPath { get; set; }

        public FileDataModel() {
            versionFileParser = new VersionFileParser();
            DownloadStats = new List<DownloadStatsVO>();
        }

        /// <summary>
        /// Empties the collections instead of dropping them. Once versions has been set,
        /// AreVersionsLoaded stays true after a Clear, while ArePlatformManifestLoaded turns false.
        /// </summary>
        public void Clear() {
            platformManifest = null;
            if (DownloadStats != null) {
                DownloadStats.Clear();
            }
            if (priorityQueue != null) {
                priorityQueue.Clear();
            }
            if (nonHashedBundleNames != null) {
                nonHashedBundleNames.Clear();
            }
            if (versions != null) {
                versions.Clear();
            }
        }

        public bool SetBundleVersions(string text) {
            // Creates fresh maps on every call, so a reload never mixes old and new entries. On a
            // parse failure both maps are dropped to null and AreVersionsLoaded reports false.
            versions = new Dictionary<string, AssetVersionVO>();
            nonHashedBundleNames = new Dictionary<string, string>();
            bool result = versionFileParser.Deserialize(text, versions, nonHashedBundleNames);
            if (!result) {
                versions = null;
                nonHashedBundleNames = null;
            }
            return result;
        }

        public string GetVersionFilePath(ETargetPlatform platform) {
            return FileConstants.GetVersionFilePath(platform, VersionModel.AssetsVersion, BaseAssetPath);
        }

        public string GetPlatformManifestPath(ETargetPlatform platform) {
            return AssetBundlePathCreator.BuildPlatformManifestPath(BaseAssetPath, platform, VersionModel.AssetsVersion);
        }

        /// <summary>
        /// Needs both versions and the manifest loaded. If versions holds "ui/menu" at hash H, the
        /// manifest is asked for "ui/menu_H", because the VO's ToString is its Version. A name
        /// absent from versions is passed on unchanged, and the hashed results are turned back into
        /// plain names in place.
        /// </summary>
        public string[] GetAllDependencies(string mainBundle) {
            string mainBundleHash = mainBundle;
            if (versions.ContainsKey(mainBundle)) {
                mainBundleHash = mainBundleHash + "_" + versions[mainBundle];
            }

            string[] result = platformManifest.GetAllDependencies(mainBundleHash);
            Dehash(ref result);
            return result;
        }

        /// <summary>
        /// Every name the manifest returns must be a key of nonHashedBundleNames, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private void Dehash(ref string[] deps) {
            for (int i = 0; i < deps.Length; i++) {
                deps[i] = nonHashedBundleNames[deps[i]];
            }
        }

        /// <summary>
        /// Lazily yields every plain bundle name currently in versions.
        /// </summary>
        public IEnumerable<string> GetBundlesName(string name) {
            foreach (KeyValuePair<string, AssetVersionVO> version in versions) {
                yield return version.Key;
            }
        }

        /// <summary>
        /// A plain name resolves directly. A hashed name is translated to its plain name first and
        /// logged as an error. Anything else yields null.
        /// </summary>
        public AssetVersionVO GetBundleVersionByName(string assetBundleName) {
            AssetVersionVO assetVersionVO;
            if (versions.TryGetValue(assetBundleName, out assetVersionVO)) {
                return assetVersionVO;
            }
            if (nonHashedBundleNames.ContainsKey(assetBundleName)) {
                versions.TryGetValue(nonHashedBundleNames[assetBundleName], out assetVersionVO); // this is safe since nonHashedBundleNames is built from the versions.
                LoggerUtil.LogError(LoggerTags.FILES, "This should not happen! Got the hashed path: " + assetBundleName + "\nI think its version " + assetVersionVO);
                return assetVersionVO;
            }
            return null;
        }

        public void AddFileToPriorityQueue(FileRequestVO fileRequestVo) {
            priorityQueue.Add(fileRequestVo);
            // Re-sorting after each add keeps the head at index 0. List.Sort is not stable, so
            // requests of equal priority may change order.
            priorityQueue.Sort();
            UpdateHighestPriority();
        }

        public void RemoveFileFromPriorityQueue(FileRequestVO fileRequestVo) {
            priorityQueue.Remove(fileRequestVo);
            UpdateHighestPriority();
        }

        private void UpdateHighestPriority() {
            // An empty queue reports Low.
            HighestQueuedPriority = priorityQueue.Count > 0 ? priorityQueue[0].Priority : EFileDownloadPriority.Low;
        }

        public void SetPlatformManifest(AssetBundleManifest manifest) {
            platformManifest = manifest;
        }

        public bool ArePlatformManifestLoaded {
            get { return platformManifest != null; }
        }

        /// <summary>
        /// Returns the plain names of manifest bundles that AssetBundleModel reports as
        /// unavailable, or an empty array when no manifest is set. Versions must already be loaded
        /// for the name translation.
        /// </summary>
        public string[] GetAllNotDownloadedBundles() {
            if (platformManifest == null) {
                return new string[0];
            }
            List<string> notDownloadedAssets = new List<string>();
            string[] allAssetNames = platformManifest.GetAllAssetBundles();
            foreach (string hashedBundleName in allAssetNames) {
                if (!AssetBundleModel.IsAssetBundleAvailableByName(nonHashedBundleNames[hashedBundleName])) {
                    notDownloadedAssets.Add(nonHashedBundleNames[hashedBundleName]);
                }
            }
            return notDownloadedAssets.ToArray();
        }
    }
}
