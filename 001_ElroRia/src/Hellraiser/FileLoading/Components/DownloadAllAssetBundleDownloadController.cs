using System;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;

namespace ElroRia.Hellraiser.FileLoading.Components
{
  /// <summary>
  /// Downloads every asset bundle not yet on the device and reports the byte progress and the
  /// end to the DownloadAllAssetsPopup it sits in. A failure goes to OnFailedToDownload.
  /// </summary>
  public class DownloadAllAssetBundleDownloadController : BaseAssetBundleDownloadController
  {
    public event Action<Exception> OnFailedToDownload;

    private DownloadAllAssetsPopup downloadAllAssetsPopup;

    protected override void Start()
    {
      base.Start();
      Init();
    }

    public override void Init()
    {
      downloadAllAssetsPopup = GetComponentInParent<DownloadAllAssetsPopup>();
      StartDownload(false);
    }

    /// <summary>
    /// A retry drops the listeners of the failed download before the missing bundles are asked
    /// for again.
    /// </summary>
    public void StartDownload(bool pIsRetry)
    {
      if (pIsRetry && multiPromise != null)
      {
        multiPromise.RemoveAllListeners();
        multiPromise = null;
      }

      downloadAllAssetsPopup.OkButtonSetActive(false);
      string[] missingBundles = AssetBundleModel.FileDataModel.GetAllNotDownloadedBundles();
      var promise = AssetBundleModel.DownloadAssets(missingBundles);
      GeneralCallbacks.DownloadAllStartCallback.Dispatch(promise);
      OnMultiPromiseStart(promise);
    }

    protected override void Update()
    {
      base.Update();
      if (multiPromise != null)
      {
        var downloadingListVO = AssetBundleModel.CurrentDownloadingLists[multiPromise];
        downloadAllAssetsPopup.SetProgress(downloadingListVO.GetCurrentBytes(), downloadingListVO.GetTotalBytes());
      }
    }

    protected override void OnLoadComplete()
    {
      base.OnLoadComplete();
      downloadAllAssetsPopup.SetCompleted();
    }

    protected override void OnLoadFailed(Exception exception)
    {
      multiPromise = null;
      if (OnFailedToDownload != null)
      {
        OnFailedToDownload(exception);
      }
    }
  }
}
