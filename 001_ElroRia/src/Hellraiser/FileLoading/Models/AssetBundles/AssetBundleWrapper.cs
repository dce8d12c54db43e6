/*
 * Passes each IAssetBundle call straight to the wrapped engine bundle, so callers load, query and
 * unload assets through the interface. The only state of its own is fileSize, set by the
 * constructor.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Models.AssetBundles
{
 /// <summary>
 /// An engine asset bundle seen through IAssetBundle, with the downloaded size beside it.
 /// </summary>
 public class AssetBundleWrapper : IAssetBundle
 {
   private readonly AssetBundle bundle;

   public AssetBundleWrapper(AssetBundle pBundle, int pFileSize)
   {
     bundle = pBundle;
     fileSize = pFileSize;
   }

   public T LoadAsset<T>(string name) where T : Object
   {
     return bundle.LoadAsset<T>(name);
   }

   public string[] GetAllAssetNames()
   {
     return bundle.GetAllAssetNames();
   }

   public string name
   {
     get { return bundle.name; }
     set { bundle.name = value; }
   }

   public bool Contains(string assetName)
   {
     return bundle.Contains(assetName);
   }

   public void Unload(bool unloadAllLoadedObjects)
   {
     // With true, objects already loaded from this bundle are destroyed as well; with false they
     // stay alive after the bundle is gone.
     bundle.Unload(unloadAllLoadedObjects);
   }

   public int fileSize { get; set; }
 }
}
