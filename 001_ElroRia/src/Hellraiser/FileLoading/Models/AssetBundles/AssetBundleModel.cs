/*
 * Downloads asset bundles together with every bundle they depend on, keeps the loaded bundles, and
 * loads assets from them or from Resources. DownloadAssets expands the requested names into one
 * dependency list and registers one promise and one DownloadingFileVO per versioned path. It also
 * queues a FileRequestVO for each new path. A coroutine then moves queued requests into the active
 * list, at most 20 at a time, and dispatches them through FileRequestSignal. The progress,
 * complete and fail callbacks update the shared DownloadingFiles entries, free the active slot and
 * resolve or fail the per-bundle promise, which the returned MultiPromise combines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ElroRia.Hellraiser.FileLoading.Commands;
using ElroRia.Hellraiser.FileLoading.Constants;
using ElroRia.Hellraiser.FileLoading.Delegates;
using ElroRia.Hellraiser.FileLoading.Enums;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.Helpers;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.Hellraiser.Helpers.Utils;
using strange.extensions.promise.api;
using strange.extensions.promise.impl;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Models.AssetBundles
{
	using Helpers.Factories;
	using RockyCore.ResourceHandling;
	using SimpleLogger;

	public class AssetBundleModel
	{
		/// <summary>
		/// Upper bound on activeFileRequests; StartMultiDownload only starts another request while
		/// fewer than this many are in flight.
		/// </summary>
		const int concurrentDownloadLimit = 20;
		[Inject]
		public FileRequestSignal FileRequestSignal { get; set; }
		[Inject]
		public FileDataModel FileDataModel { get; set; } 
		[Inject]
		public IResourcesService ResourcesService { get; set; }
		/// <summary>
		/// Loaded bundles keyed by the unversioned name passed to DownloadAssets; TryGet, GetBundle
		/// and IsAssetBundleAvailableByName look bundles up here.
		/// </summary>
		private Dictionary<string, AssetBundle> assetBundles;
		/// <summary>
		/// One promise per versioned request path. A path present here is already queued,
		/// downloading or done, so repeated requests share its promise. A failure removes the
		/// entry, so the bundle can be requested again.
		/// </summary>
		private Dictionary<string, IPromise<IAssetBundle>> assetBundlesPromises;
		/// <summary>
		/// One progress record per DownloadAssets call, keyed by the returned MultiPromise; in this
		/// class entries are only dropped by Clear.
		/// </summary>
		public Dictionary<MultiPromise, DownloadingListVO>	CurrentDownloadingLists;
		/// <summary>
		/// Per-path download state shared by every DownloadingListVO that includes the path, so
		/// progress on one file shows in each of those lists.
		/// </summary>
		Dictionary<string,DownloadingFileVO> DownloadingFiles=new Dictionary<string, DownloadingFileVO>();
		GeneratedBundleManifest GeneratedAssetBundleManifest;
		/// <summary>
		/// Requests waiting for a free slot, taken from the front in the order they were queued.
		/// </summary>
		List<FileRequestVO> pendingFileRequests = new List<FileRequestVO>();
		/// <summary>
		/// Requests dispatched and not yet completed or failed; its count is what the limit is
		/// checked against.
		/// </summary>
		List<FileRequestVO> activeFileRequests = new List<FileRequestVO>();
		
		public AssetBundleModel()
		{
			assetBundlesPromises = new Dictionary<string, IPromise<IAssetBundle>>();
			assetBundles = new Dictionary<string, AssetBundle>();
			CurrentDownloadingLists = new  Dictionary< MultiPromise,DownloadingListVO>();
		}
		
		/// <summary>
		/// Returns null without queuing anything until both the versions and the platform manifest
		/// are loaded, so callers must handle a null result.
		/// </summary>
		public MultiPromise DownloadAssets(params string[] assetBundleNames)
		{
			if( !FileDataModel.AreVersionsLoaded || !FileDataModel.ArePlatformManifestLoaded)
			{
				return null;
			}
			// A flat, duplicate-free list of each requested bundle followed by its transitive
			// dependencies. It is shared across all requested names, so a common dependency
			// appears once.
			List<string> BundleDependencyListsListsList = new List<string>();
			for( int i = 0; i < assetBundleNames.Length; ++i )
			{
				GenerateBundleDependencyList( assetBundleNames[i] , ref BundleDependencyListsListsList);
			}
	
			List<IPromise<IAssetBundle>> promiseList = new List<IPromise<IAssetBundle>>();
			DownloadingListVO downloadingListVO = new DownloadingListVO();
			for( int i = 0; i < BundleDependencyListsListsList.Count; ++i )
			{
				// Bundles already known reuse their existing promise, so the MultiPromise waits on
				// a download started by an earlier call instead of starting another.
				IPromise<IAssetBundle> p=CreateFileRequest(BundleDependencyListsListsList[i], ref downloadingListVO);
				if(p!=null)
					promiseList.Add(p);
			}
			MultiPromise multiPromise = new MultiPromise(promiseList);
			CurrentDownloadingLists.Add(multiPromise,downloadingListVO);
			// Each call starts its own drain coroutine, which ends once the pending queue is
			// empty.
			CoroutineHelper.StartCoroutine(StartMultiDownload(), ECoroutineGroup.FILE_LOADING);
			return multiPromise;
		}

		private IEnumerator StartMultiDownload()
		{
			// Starts at most one request per frame and waits while the limit is reached. For
			// example, 45 queued requests need at least 45 frames to all start, and more if 20 are
			// still running.
			while (pendingFileRequests.Count > 0)
			{
				if (activeFileRequests.Count < concurrentDownloadLimit)
				{
					var currentRequest = pendingFileRequests[0];
					pendingFileRequests.RemoveAt(0);
					StartDownload(currentRequest);
				}

				yield return null;
			}
		}

		/// <summary>
		/// Depth-first, adding a bundle before its dependencies; the Contains check removes
		/// duplicates and also stops cycles. Example: if A depends on B and C, and B depends on C,
		/// the result is [A, B, C].
		/// </summary>
		void GenerateBundleDependencyList(string pBundleName, ref List<string>  pDepList  )
		{
			if(!pDepList.Contains(pBundleName))
			{
				pDepList.Add(pBundleName);
				string[] dependencies = FileDataModel.GetAllDependencies(pBundleName);

				for (int i = 0; i < dependencies.Length; ++i)
				{
				    GenerateBundleDependencyList(dependencies[i], ref pDepList);
				}

			}
		}
		private IPromise<IAssetBundle> CreateFileRequest(string assetBundleName, ref DownloadingListVO pDownloadingListVO)
		{

            var p = new Promise<IAssetBundle>();

            // The request path carries the version suffix, so a new version of the same bundle
            // gets its own promise and its own DownloadingFiles entry.
            FileRequestVO downloadRequestVo = CreateRequest(assetBundleName);
			
            if(assetBundlesPromises.ContainsKey(downloadRequestVo.Path))//already contains
		    {
				// Adds the existing shared state to this call's list, so the file's progress also
				// counts toward the new MultiPromise.
				if(DownloadingFiles.ContainsKey(downloadRequestVo.Path) )
				   	pDownloadingListVO.Add(downloadRequestVo.Path, DownloadingFiles[downloadRequestVo.Path]);
				return assetBundlesPromises[downloadRequestVo.Path];
			}
		    

            assetBundlesPromises.Add(downloadRequestVo.Path,p);

			// Files served from streaming assets, or found in Unity's cache under version 1 of
			// this path, are flagged so that download progress bytes are not recorded for them.
			DownloadingFileVO currentDownloadingFileVO = new DownloadingFileVO
			{
				AssetBundleName = assetBundleName,
				Path = downloadRequestVo.Path,
				DownloadedBytes = 0,
				TotalBytes = downloadRequestVo.FileSize,
				LoadedFromCache = downloadRequestVo.isInStreamingAssets || Caching.IsVersionCached(downloadRequestVo.Path,1),
				Stopwatch = new System.Diagnostics.Stopwatch() 
			};

			DownloadingFiles.Add(downloadRequestVo.Path, currentDownloadingFileVO);
			pDownloadingListVO.Add(downloadRequestVo.Path, currentDownloadingFileVO);

			// Only queued here; StartMultiDownload starts the download later.
			pendingFileRequests.Add(downloadRequestVo);
			return p;

		}

		private void StartDownload(FileRequestVO requestVO)
		{
			// Invalid requests come from CreateRequest when no version is known for the bundle.
			if (requestVO.isValid)
			{
				activeFileRequests.Add(requestVO);
				// The stopwatch starts at dispatch, so the time recorded in DownloadStats excludes
				// time spent waiting in the queue.
				DownloadingFiles[requestVO.Path].Stopwatch.Start();
				FileRequestSignal.Dispatch(requestVO, OnDownloadProgress, OnDownloadComplete, OnDownloadFail);
			}
			else
			{
				// Invalid requests never take a slot. They fail one frame later through the same
				// OnDownloadFail path as a real failure.
				CoroutineHelper.StartCoroutine(DelayedDownloadFail(new FileResponseVO(requestVO.Path, requestVO.Path, false, 0), new System.Exception("Could not find file version")), ECoroutineGroup.FILE_LOADING);
			}
		}

		private IEnumerator DelayedDownloadFail(FileResponseVO pFileResponseVo, System.Exception pEx)
		{
			yield return null; //skip one frame in order to surely be on the task-thread
			OnDownloadFail(pFileResponseVo,pEx);
		}
		private void OnDownloadProgress(FileResponseVO fileResponseVo)
		{
			// The response key is the versioned request path, which matches the keys of
			// DownloadingFiles.
			DownloadingFileVO downloadingFileVo = DownloadingFiles[fileResponseVo.dictionaryKey];

			if (!downloadingFileVo.LoadedFromCache)
			{
				downloadingFileVo.DownloadedBytes = fileResponseVo.BytesDownloaded;
			}
		}

		private void OnDownloadComplete(FileResponseVO fileResponseVo)
		{	
			DownloadingFileVO downloadingFileVo = DownloadingFiles[fileResponseVo.dictionaryKey];
			// Records the URL, the elapsed milliseconds truncated to int, the bytes and the cache
			// flag before the stopwatch is reset for reuse.
			FileDataModel.DownloadStats.Add(new DownloadStatsVO(fileResponseVo.URL, (int)downloadingFileVo.Stopwatch.ElapsedMilliseconds, fileResponseVo.BytesDownloaded, fileResponseVo.LoadedFromCache));
			downloadingFileVo.Stopwatch.Stop();
			downloadingFileVo.Stopwatch.Reset();	
			
			AssetBundle assetBundle = fileResponseVo.assetBundle;
			
			// Renames the bundle to the name it was requested under, which is also its key in
			// assetBundles.
			assetBundle.name = downloadingFileVo.AssetBundleName;
			
			assetBundles.Add(downloadingFileVo.AssetBundleName, assetBundle);
			downloadingFileVo.LoadCompleted = true;
			RemoveFromActiveFileRequestList(downloadingFileVo.Path); //don't dispatch yet, first remove it from the active file requests
			
			// The wrapper carries the expected size from the version data, not the bytes actually
			// received.
			assetBundlesPromises[downloadingFileVo.Path].Dispatch(new AssetBundleWrapper(assetBundle, downloadingFileVo.TotalBytes));
			
		}

		private void OnDownloadFail(FileResponseVO fileResponseVo, System.Exception pEx)
		{
			DownloadingFileVO downloadingFileVo = DownloadingFiles[fileResponseVo.dictionaryKey];
			downloadingFileVo.Stopwatch.Stop();
			downloadingFileVo.Stopwatch.Reset();	
			const int coreErrorCode = -18;
			string errorMessage = "Could not load asset bundle '"+downloadingFileVo.AssetBundleName +" from "+ downloadingFileVo.Path + " :: Execption :: "+ pEx;
			string formattedErrorMessage = "ASSET_BUNDLE_NOT_LOADABLE ("+coreErrorCode +"): " + errorMessage;
			LoggerUtil.LogError(LoggerTags.RESOURCES, coreErrorCode, formattedErrorMessage);
			// Frees the slot and removes the promise and shared state before reporting the
			// failure. A later DownloadAssets for this bundle then creates a fresh request, and
			// listeners receive the original exception.
			RemoveFromActiveFileRequestList(downloadingFileVo.Path);
			var p = assetBundlesPromises[downloadingFileVo.Path];
			assetBundlesPromises.Remove(downloadingFileVo.Path);
			DownloadingFiles.Remove(downloadingFileVo.Path);
			p.ReportFail(pEx);
		}
		
		/// <summary>
		/// Linear search that removes only the first request with this path; an unknown path leaves
		/// the list unchanged.
		/// </summary>
		private void RemoveFromActiveFileRequestList(string pPath)
		{
			for (int i = 0; i < activeFileRequests.Count; i++)
			{
				var fileRequestVO = activeFileRequests[i];
				if (fileRequestVO.Path == pPath)
				{
					activeFileRequests.RemoveAt(i);
					break;
				}
			}
		}
		
		public bool IsAssetBundleAvailableByName(string assetBundleName)
		{
			return assetBundles.ContainsKey(assetBundleName);
		}

		/// <summary>
		/// Always returns a wrapper; for an unknown name it wraps null with a size of 0, so check
		/// IsAssetBundleAvailableByName first.
		/// </summary>
		public IAssetBundle GetBundle(string assetBundleName)
		{
			AssetBundle bundle;
			assetBundles.TryGetValue(assetBundleName, out bundle);
			return new AssetBundleWrapper(bundle, 0);
		}

		/// <summary>
		/// Returns null instead of throwing when the bundle is not loaded or the asset is not in
		/// it; Get adds an error log on top of that.
		/// </summary>
		public T TryGet<T>(string objectNameOrPath, string assetBundleName) where T : UnityEngine.Object
		{
			T assetToReturn = null;

			if (assetBundleName == null)
			{
				//directly from main bundle. try to load from resources path
				assetToReturn = ResourcesService.Get<T>(objectNameOrPath);
			}
			else
			{
				// if objectNameOrPath is in the new format e.g. Actors.Actor_21011.Actor_21011_BigHealthBar then we derive (override) the given assetbundlename with the correct one
				string bundleName = GetAssetBundlePathByName(objectNameOrPath);
				// When the stored manifest knows the asset name, its lowercased new bundle name
				// replaces the caller's. For example, an asset mapped to "Effects_A" loads from
				// the bundle keyed "effects_a".
				if (!string.IsNullOrEmpty(bundleName))
				{
					assetBundleName = bundleName;
				}

				// otherwise use given parameters
				if (assetBundles.ContainsKey(assetBundleName))
				{
					AssetBundle bundle = assetBundles[assetBundleName];
					assetToReturn = bundle.LoadAsset<T>(objectNameOrPath);
				}
				else
				{
					LoggerUtil.LogError(LoggerTags.RESOURCES, "Can't find the asset bundle with name:  (" + assetBundleName + ")  objectNameOrPath: ( " + objectNameOrPath + " ). " +
						"It means the bundle was't downloaded before, which shouldn't be the case.");
				}
				
			}
			

			return assetToReturn;
		}

		public T Get<T>(string objectNameOrPath, string assetBundleName = null) where T : UnityEngine.Object
		{
			T assetToReturn = TryGet<T>(objectNameOrPath, assetBundleName);
			
			if (assetToReturn == null)
			{
				LoggerUtil.LogError(LoggerTags.RESOURCES, "Could not load asset: ( " + objectNameOrPath + " ) from bundle: (" + assetBundleName + ").");
			}
			
			return assetToReturn;
		}
		
		FileRequestVO CreateRequest(string assetBundleName)
		{			
			
			string path = AssetBundlePathCreator.BuildPath(FileDataModel.BaseAssetPath, assetBundleName, FileConstants.CURRENT_PLATFORM);
			string streamingAssetsPath = AssetBundlePathCreator.BuildPathStreamingAssets(assetBundleName, FileConstants.CURRENT_PLATFORM);
			AssetVersionVO assetVersionVo = FileDataModel.GetBundleVersionByName(assetBundleName);

			if (assetVersionVo != null)
			{
			  // The version is appended to both paths. Example: if BuildPath gave
			  // "base/android/ui" and the version were 7, the request path would be
			  // "base/android/ui_7".
			  FileRequestVO fileRequestVO = new FileRequestVO(path + "_" + assetVersionVo.Version,streamingAssetsPath + "_" + assetVersionVo.Version, assetVersionVo, EFileDownloadPriority.High, assetVersionVo.Size,assetVersionVo.isInStreamingAssets);
			  return fileRequestVO;
			}
			else
			{
				LoggerUtil.LogError(LoggerTags.RESOURCES, "Could not create FileRequestVO. Path = " + path);
				// Without version data the request still gets a path, but it is marked invalid, so
				// StartDownload fails it instead of dispatching it.
				FileRequestVO fileRequestVO = new FileRequestVO(path + "_errorVersion",streamingAssetsPath + "_errorVersion", assetVersionVo, EFileDownloadPriority.High, 0, false);
			  	fileRequestVO.isValid = false;
			  	return fileRequestVO;
			}
		}

		public void ClearCache()
		{
			// Clears Unity's on-disk bundle cache; bundles already loaded in memory are not
			// touched here.
			Caching.CleanCache();
		}
		
		public void Clear()
		{
			// Stops running download coroutines first, so nothing starts new requests while the
			// queues are being cleared.
			CoroutineHelper.StopAll(ECoroutineGroup.FILE_LOADING);
			
			foreach (var assetBundlePromise in assetBundlesPromises)
			{
				// Outstanding promises lose their listeners and never notify their callers.
				assetBundlePromise.Value.RemoveAllListeners();
			}
			
			assetBundlesPromises.Clear();
			
			CurrentDownloadingLists.Clear();	
			
			DownloadingFiles.Clear();
			
			pendingFileRequests.Clear();
			activeFileRequests.Clear();

			foreach (KeyValuePair<string, AssetBundle> keyValuePair in assetBundles)
			{
				// Unload(true) also destroys objects already loaded from these bundles, so
				// references obtained through Get become invalid.
				keyValuePair.Value.Unload(true);
			}
			
	
			assetBundles.Clear();

            GeneratedAssetBundleManifest = null;
		}

        /// <summary>
        /// Must be called before the GetAllDependant methods, which read the manifest without a
        /// null check; TryGet works without it.
        /// </summary>
        public void StoreGeneratedAssetBundleManifest( GeneratedBundleManifest manifest )
        {
            this.GeneratedAssetBundleManifest = manifest;
        }

        /// <summary>
        /// The result always starts with the actor bundle path, followed by each distinct bundle
        /// holding an asset the collector uses. Assets the manifest cannot map are logged and
        /// skipped.
        /// </summary>
        public List<string> GetAllDependantAssetBundlePathsByCollectorID(string collectorID)
        {
            List<string> result = new List<string>();
            result.Add(ResourcePathGenerator.GetActorBundlePath( collectorID ));
            for (int i = 0; i < this.GeneratedAssetBundleManifest.CharacterAssetBundleDependencies.Count; i++)
            {
                if (string.Equals(this.GeneratedAssetBundleManifest.CharacterAssetBundleDependencies[i].collectorsID, collectorID))
                {
                    var list = this.GeneratedAssetBundleManifest.CharacterAssetBundleDependencies[i].UsedAssets;
                    for (int j = 0; j < list.Count; j++)
                    {
                        var path = GetAssetBundlePathByName(list[j]);
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (!result.Contains(path))
                            {
                                result.Add(path);
                            }
                        }
                        else
                        {
                            LoggerUtil.LogError( LoggerTags.RESOURCES, "Collector ID " + collectorID + " is trying to load dependant bundle for asset " + list[j] + " and it is not found"); 
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works like the collector lookup but without a leading actor bundle; an unknown skill ID
        /// yields an empty list.
        /// </summary>
        public List<string> GetAllDependantAssetBundlePathsBySkillID(string skillID)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < this.GeneratedAssetBundleManifest.skillAssetDependancies.Count; i++)
            {
                if (string.Equals(this.GeneratedAssetBundleManifest.skillAssetDependancies[i].SKillID, skillID))
                {
                    var list = this.GeneratedAssetBundleManifest.skillAssetDependancies[i].UsedAssets;
                    for (int j = 0; j < list.Count; j++)
                    {
                        var path = GetAssetBundlePathByName(list[j]);
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (!result.Contains(path))
                            {
                                result.Add(path);
                            }
                        }
                        else
                        {
                            LoggerUtil.LogError(LoggerTags.RESOURCES, "SKill ID " + skillID + " is trying to load dependant bundle for asset " + list[j] + " and it is not found"); 
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Linear search returning the first asset with exactly this name; returns null when no
        /// manifest is stored or the name is absent.
        /// </summary>
        string GetAssetBundlePathByName(string name)
        {
            if(GeneratedAssetBundleManifest == null)//e.g. editor
                return null;
            for (int i = 0; i < this.GeneratedAssetBundleManifest.allAssets.Count; i++)
            {
                if (string.Equals(this.GeneratedAssetBundleManifest.allAssets[i].Name, name))
                {
                    return this.GeneratedAssetBundleManifest.allAssets[i].NewBundleName.ToLower();
                }
            }
            return null;
        }
	}
}
