using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// An image whose sprite comes from an asset bundle: Load downloads the bundle and shows the
    /// sprite once it is there. The image stays hidden until then.
    /// </summary>
    public class AsyncImageLoader : MonoBehaviour
    {
        [SerializeField]
        private Image image;

        private MultiPromise loadPromise;

        /// <summary>
        /// A later Load replaces an earlier one that has not finished.
        /// </summary>
        public void Load(string pResourceName, string pAssetBundleName)
        {
            if (loadPromise != null)
            {
                loadPromise.RemoveAllListeners();
            }

            image.gameObject.SetActive(false);

            AssetBundleModel assetBundleModel = Things.Get<AssetBundleModel>();
            loadPromise = assetBundleModel.DownloadAssets(new[] { pAssetBundleName });
            loadPromise.Then(() =>
            {
                image.sprite = assetBundleModel.Get<Sprite>(pResourceName, pAssetBundleName);
                image.gameObject.SetActive(true);
            });
        }
    }
}
