using ElroRia.Hellraiser.Strange.Extensions.Promise;

namespace ElroRia.Hellraiser.FileLoading.Components
{
  /// <summary>
  /// Shows the download progress of the hero previews: it follows each download announced on
  /// CharManagementLoadStartCallback, and drops one announced as removed.
  /// </summary>
  public class CharPreviewAssetBundleDownloadController : BaseAssetBundleDownloadController
  {
    protected override void Start()
    {
      base.Start();
      Init();
    }

    public override void Init()
    {
      GeneralCallbacks.CharManagementLoadStartCallback.AddListener(OnMultiPromiseStart);
      GeneralCallbacks.CharManagementRemovedCallback.AddListener(OnMultiPromiseRemoved);
    }

    protected override void OnDestroy()
    {
      GeneralCallbacks.CharManagementLoadStartCallback.RemoveListener(OnMultiPromiseStart);
      GeneralCallbacks.CharManagementRemovedCallback.RemoveListener(OnMultiPromiseRemoved);
      base.OnDestroy();
    }

    private void OnMultiPromiseRemoved(MultiPromise pMultiPromise)
    {
      if (multiPromise == pMultiPromise)
      {
        Hide();
        multiPromise = null;
      }
    }
  }
}
