/*
 * Loads one asset bundle for a FileRequestVO and reports progress, completion or failure through
 * the three injected delegates. Load queues the request in FileDataModel and waits until no queued
 * priority is higher than its own. It then tries the StreamingAssets copy when the bundle is not
 * in Unity's cache, and falls back to the regular path. StartDownload stores its outcome in the
 * shared responseVO field, which Load reads after each download finishes.
 */
using System;
using System.Collections;
using ElroRia.Hellraiser.FileLoading.Delegates;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using strange.extensions.command.impl;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Commands
{
  internal class FileRequestCommand : Command
  {
    /// <summary>
    /// The same version is used for the cache check and for LoadFromCacheOrDownload, so both agree
    /// on what counts as cached.
    /// </summary>
    private const int VERSION_NUMBER = 1;

    private FileResponseVO responseVO;


    [Inject]
    public FileDataModel FileDataModel { get; set; }


    /// <summary>The FileRequestVO passed into the Command</summary>
    [Inject]
    public FileRequestVO FileRequestVO { get; set; }

    /// <summary>The FileLoadProgressDelegate passed into the Command</summary>
    [Inject]
    public FileLoadProgressDelegate FileLoadProgressCallback { get; set; }

    /// <summary>The FileLoadCompleteDelegate passed into the Command</summary>
    [Inject]
    public FileLoadCompleteDelegate FileLoadCompleteCallback { get; set; }

    /// <summary>The FileLoadFailedDelegate passed into the Command</summary>
    [Inject]
    public FileLoadFailedDelegate FileLoadFailedCallback { get; set; }


    public override void Execute()
    {
      CoroutineHelper.StartCoroutine( Load(), ECoroutineGroup.FILE_LOADING );
    }

    private IEnumerator Load()
    {
      FileDataModel.AddFileToPriorityQueue( FileRequestVO );
      // Polls once per frame: with priorities 2 and 5 queued, the request at 2 waits until the one
      // at 5 leaves the queue.
      while( FileRequestVO.Priority < FileDataModel.HighestQueuedPriority )
      {
        yield return null;
      }
      
      //check if there is a local version of the AssetBundle
      bool loadedFromCache = Caching.IsVersionCached( FileRequestVO.Path, VERSION_NUMBER );
      bool wasLoaded = false;

      // The StreamingAssets copy is tried only when nothing is cached; a failure here is not
      // reported and simply leads to the path download below.
      if( loadedFromCache == false && FileRequestVO.isInStreamingAssets
        )
      {
        // The url is created in folder StreamingAssets
        yield return StartDownload(FileRequestVO.StreamingAssetsPath, FileRequestVO.Path ,false );
        if( string.IsNullOrEmpty( responseVO.error ) )
        {
          FileLoadCompleteCallback.Invoke( responseVO );
          wasLoaded = true;
        }
      }

      if( wasLoaded == false )
      {
        // The url is created in from FilePath struct, background bundles downloaded server side
        yield return StartDownload( FileRequestVO.Path, FileRequestVO.Path, loadedFromCache );
        if( string.IsNullOrEmpty( responseVO.error ) == false )
        {
          Exception ex = new Exception( "Can't load asset bundle with url: " + FileRequestVO.Path + "\n\t Error: " + responseVO.error );
          FileLoadFailedCallback.Invoke( responseVO, ex );
        }
        else
        {
          FileLoadCompleteCallback.Invoke( responseVO );
        }
      }
    }

    private IEnumerator StartDownload( string pPath,string pDictionaryKey, bool pIsCached )
    {
      WWW www = WWW.LoadFromCacheOrDownload( pPath, VERSION_NUMBER );
      responseVO = new FileResponseVO( pPath, pDictionaryKey, pIsCached );

      while( !www.isDone )
      {
        // Bytes are estimated as progress times the expected size, e.g. 0.4 * 2500 = 1000.
        responseVO.BytesDownloaded = Mathf.FloorToInt( www.progress * FileRequestVO.FileSize );
        FileLoadProgressCallback.Invoke( responseVO );
        yield return null;
      }

      // The bundle is read only when there is no error; otherwise assetBundle stays unset.
      responseVO.error = www.error;

      if( string.IsNullOrEmpty( www.error ) )
      {
        responseVO.assetBundle = www.assetBundle;
      } 
      responseVO.BytesDownloaded = Mathf.FloorToInt( www.progress * FileRequestVO.FileSize );

      FileDataModel.RemoveFileFromPriorityQueue(FileRequestVO);
    }
  }
}
