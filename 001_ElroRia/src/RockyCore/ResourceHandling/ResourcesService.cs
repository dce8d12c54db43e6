using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RockyCore.ResourceHandling
{
    /// <summary>
    /// IResourcesService on Unity's Resources, with one cache keyed by path and type. A failed load is
    /// not cached, so it is tried again on the next call.
    /// </summary>
    public class ResourcesService : IResourcesService
    {
        private readonly Dictionary<string, UnityEngine.Object> cache = new Dictionary<string, UnityEngine.Object>();

        public T Get<T>(string pathAndFilename) where T : UnityEngine.Object
        {
            string lKey = typeof(T).FullName + ":" + pathAndFilename;
            UnityEngine.Object lCached;
            if (cache.TryGetValue(lKey, out lCached))
            {
                return (T)lCached;
            }
            T lAsset = Resources.Load<T>(pathAndFilename);
            if (lAsset != null)
            {
                cache[lKey] = lAsset;
            }
            return lAsset;
        }

        /// <summary>
        /// Loads at once, so the callback runs before this call returns.
        /// </summary>
        public void GetAsync<T>(string pathAndFilename, Action<T> callbackAsset) where T : UnityEngine.Object
        {
            callbackAsset(Get<T>(pathAndFilename));
        }

        public void ClearCache()
        {
            cache.Clear();
        }
    }
}
