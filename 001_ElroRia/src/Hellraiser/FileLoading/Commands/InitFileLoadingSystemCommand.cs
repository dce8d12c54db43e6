/*
 * Sets up file loading by fetching the version file and the platform manifest in parallel. Execute
 * retains the command, and ExternalData releases it only when FileDataModel reports both as
 * loaded, so the command outlives Execute. Each loader tracks a funnel start and end step and
 * hands its result to FileDataModel. On failure, a loader logs an error and shows an error popup
 * whose retry action restarts just that loader, while the waiting loop keeps polling.
 */
using System.Collections;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.FileLoading.Constants;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using strange.extensions.command.impl;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Commands
{
  using SimpleLogger;

  class InitFileLoadingSystemCommand : Command
  {
    /// <summary>
    /// These negative codes are passed both to the logger and to the error popup.
    /// </summary>
    private const int CLIENT_LOAD_VERSIONS_FAIL = -9;
    private const int CLIENT_LOAD_MANIFEST_FAIL = -13;
    private const int INCORRECT_MAIN_ASSET_BUNDLE = -14;

    private TrackingManager tracker;

    [Inject]
    public FileDataModel FileDataModel { get; set; }
    [Inject]
    public UIManager UiManager { get; set; }

    public override void Execute()
    {
      // Without Retain the command would be released when Execute returns, before the coroutines
      // finish.
      Retain();

      tracker = Things.Get<TrackingManager>();
      CoroutineHelper.StartCoroutine( ExternalData(), ECoroutineGroup.FILE_LOADING );
    }

    private IEnumerator ExternalData()
    {
      CoroutineHelper.StartCoroutine( LoadVersionsFile(), ECoroutineGroup.FILE_LOADING );
      CoroutineHelper.StartCoroutine( LoadPlatformManifest(), ECoroutineGroup.FILE_LOADING );
      

      // Polls each frame and ends only after both loads succeed, possibly after retries, so a load
      // that keeps failing keeps the command retained.
      while( FileDataModel.AreVersionsLoaded == false || FileDataModel.ArePlatformManifestLoaded == false )
      {
        yield return null;
      }

      Release();
    }

    private IEnumerator LoadVersionsFile()
    {
      tracker.TrackClientFunnel( EClientFunnelStep.VERSION_FILE_LOADING_START );
      string url = FileDataModel.GetVersionFilePath( FileConstants.CURRENT_PLATFORM );
      // The using block disposes the WWW once the download and its handling are done, including on
      // yield break.
      using (WWW www = new WWW( url ))
      {
        string text = string.Empty;
        yield return www;

        // The end step is tracked before the error check, so it is recorded for failures too.
        tracker.TrackClientFunnel( EClientFunnelStep.VERSION_FILE_LOADING_END );
        if( string.IsNullOrEmpty( www.error ) )
        {
          text = www.text;
          // A false result means the text arrived but could not be parsed; it is reported with the
          // same code as a download failure.
          bool isSettingSuccessfull = FileDataModel.SetBundleVersions( text );
          if( isSettingSuccessfull == false )
          {
            string msg = "Failed to parse version file from " + url + ". File content is:\n" + text;
            LoggerUtil.LogError( LoggerTags.FILE_LOADING, CLIENT_LOAD_VERSIONS_FAIL, msg );
            FailVersionFile( CLIENT_LOAD_VERSIONS_FAIL );
            yield break;
          }
        }
        else
        {
          string msg = "Failed to load version file from " + url + ".\nError: " + www.error;
          LoggerUtil.LogError( LoggerTags.FILE_LOADING, CLIENT_LOAD_VERSIONS_FAIL, msg );
          FailVersionFile( CLIENT_LOAD_VERSIONS_FAIL );
        }
      }
    }

    private IEnumerator LoadPlatformManifest()
    {
      tracker.TrackClientFunnel( EClientFunnelStep.MANIFEST_FILE_LOADING_START );
      string url = FileDataModel.GetPlatformManifestPath( FileConstants.CURRENT_PLATFORM );
      using (WWW www = new WWW( url ))
      {
        yield return www;

        tracker.TrackClientFunnel( EClientFunnelStep.MANIFEST_FILE_LOADING_END );
        if( string.IsNullOrEmpty( www.error ) )
        {
          AssetBundleManifest[] manifests = www.assetBundle.LoadAllAssets<AssetBundleManifest>();
          // More than one manifest is logged as an error, but loading still goes on with the first
          // one.
          if( manifests.Length > 1 )
          {
            string msg = "Platform specific main asset bundle contains " + manifests.Length +
              " manifest files!\nExpected exactly 1 AssetBundleManifest!";
            LoggerUtil.LogError( LoggerTags.FILE_LOADING, INCORRECT_MAIN_ASSET_BUNDLE, msg );
          }
          FileDataModel.SetPlatformManifest( manifests[0] );
          // Unload(false) frees the bundle while keeping the already loaded manifest object
          // usable.
          www.assetBundle.Unload( false );
        }
        else
        {
          string msg = "Failed to load platform manifest file from " + url + ".\nError: " + www.error;
          LoggerUtil.LogError( LoggerTags.FILE_LOADING, CLIENT_LOAD_MANIFEST_FAIL, msg );
          FailManifest( CLIENT_LOAD_MANIFEST_FAIL );
        }
      }
    }

    private void FailVersionFile( int errorCode )
    {
      UiManager.Show( UiElementNames.ERROR_POPUP, new ErrorPopupVO( errorCode, RetryVersionFile ), null );
    }

    /// <summary>
    /// Starts a fresh loader coroutine, which tracks the start step again.
    /// </summary>
    private void RetryVersionFile()
    {
      CoroutineHelper.StartCoroutine( LoadVersionsFile(), ECoroutineGroup.FILE_LOADING );
    }

    private void FailManifest( int errorCode )
    {
      UiManager.Show( UiElementNames.ERROR_POPUP, new ErrorPopupVO( errorCode, RetryManifest ), null );
    }

    private void RetryManifest()
    {
      CoroutineHelper.StartCoroutine( LoadPlatformManifest(), ECoroutineGroup.FILE_LOADING );
    }
  }
}
