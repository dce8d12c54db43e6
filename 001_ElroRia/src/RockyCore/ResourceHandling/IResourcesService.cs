using System;
using UnityEngine;

namespace ElroRia.RockyCore.ResourceHandling
{
    /// <summary>
    /// Get and GetAsync both check one cache first, and ClearCache empties it, so later calls load
    /// from Unity again. Callers of Get must handle null when a load fails.
    /// </summary>
    public interface IResourcesService
    {
        /// <summary>
        /// Loads a resource based on your string.
        /// If the resource was already loaded earlier, it will be loaded from a cache instead.
        /// This is best for "asset directory" resources.
        /// </summary>
        /// <param name="pathAndFilename">the path and filename, e.g. "ui/MyTextures/my_cool_button"</param>
        /// <returns>The loaded resource. Returns null if the resource could not be loaded from Unity.</returns>
        T Get<T>(string pathAndFilename) where T : UnityEngine.Object;

        /// <summary>
        /// Loads a resource based on your string asynchronously. Calls the callback when the resource
        /// is loaded or fails to load. Checks the cache for the resource first when you rock this call.
        /// </summary>
        /// <typeparam name="T">Datatype for the requested asset</typeparam>
        /// <param name="pathAndFilename">The path to the assset</param>
        /// <param name="callbackAsset">The callback that will be called with the asset</param>
        void GetAsync<T>(string pathAndFilename, Action<T> callbackAsset) where T : UnityEngine.Object;

        /// <summary>
        /// Clears the resource cache.
        /// </summary>
        void ClearCache();
    }
}
