/*
 * Defines an asset bundle with typed asset loading, name listing, lookup, unloading, and a
 * settable name and file size.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Models.AssetBundles
{
 public interface IAssetBundle
 {
   T LoadAsset<T>(string name) where T : Object;
   string[] GetAllAssetNames();
   string name { get; set; }
   bool Contains(string assetName);
   void Unload(bool unloadAllLoadedObjects);
   int fileSize { get; set; }
 }
}
