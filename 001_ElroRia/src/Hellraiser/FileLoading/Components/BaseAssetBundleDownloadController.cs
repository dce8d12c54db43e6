/*
 * Base for components that show the download progress of a MultiPromise. A subclass calls
 * OnMultiPromiseStart with the promise, and Update then polls AssetBundleModel for that promise's
 * DownloadingListVO and feeds its byte counts to the progress component. Completion hides the
 * progress view and clears the promise, which stops the polling. Failure goes to OnLoadFailed,
 * which does nothing unless overridden.
 */
using System;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Components
{
  public abstract class BaseAssetBundleDownloadController : Injectable
  {
    [SerializeField]
    protected LoadingProgressComponent loadingProgressComponent;

    protected MultiPromise multiPromise;

    [Inject]
    public GeneralCallbacks GeneralCallbacks { get; set; }
    
    [Inject]
    public AssetBundleModel AssetBundleModel { get; set; }

    public abstract void Init();
    
    protected virtual void Update()
    {
      if( multiPromise != null )
      {
        DownloadingListVO downloadingListVO = AssetBundleModel.CurrentDownloadingLists[multiPromise];
        // Skipped while the total is zero and when no progress component is assigned.
        if( loadingProgressComponent != null && downloadingListVO.GetTotalBytes() > 0 )
        {
          loadingProgressComponent.UpdateProgress( downloadingListVO.GetCurrentBytes(), downloadingListVO.GetTotalBytes() );
        }  
      }
    }

    protected virtual void OnLoadComplete()
    {
      Hide();

      multiPromise = null;

    }

    public void Hide()
    {
      if( loadingProgressComponent != null )
      {
        loadingProgressComponent.Hide();
      }
    }

    protected void OnMultiPromiseStart( MultiPromise pMultiPromise )
    {
      multiPromise = pMultiPromise;
      pMultiPromise.Fail( OnLoadFailed );
      pMultiPromise.Then( OnLoadComplete );
    }
    

    protected virtual void OnLoadFailed( Exception exception )
    {

    }
  }
}
