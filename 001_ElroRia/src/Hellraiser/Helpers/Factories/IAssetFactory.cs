/*
 * Defines asset loading by UI asset description, by name and path, or by asset path returning a
 * UnityEngine.Object.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Factories
{
 public interface IAssetFactory
 {
   GameObject Load(UIAssetDescriptionVO assetName);
   GameObject Load(string name, string path);
   Object LoadAsset(string assetPath);
 }
}
