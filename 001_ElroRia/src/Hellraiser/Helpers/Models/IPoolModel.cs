using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Models
{
 /// <summary>
 /// Model to provide the ability to implement object pooling
 /// </summary>
 public interface IPoolModel
 {
   /// <summary>
   /// Instantiates a pool which has the capacity to spawn x objects of a certain type
   /// </summary>
   /// <param name="prefab">Reference to the prefab which should be pooled</param>
   /// <param name="externalParent">if true, it creates its own game object to parent these in, if false these are allowed to parent on any object the user wants</param>
   /// <param name="worldPosStays">if you want to -> suspend the pool and reactivate it without the currently spawned objects adjusting their position</param>
   void CreatePool(GameObject prefab, bool externalParent = false, bool worldPosStays = false);

   /// <summary>
   /// Checks if pool is available and functional
   /// </summary>
   /// <param name="prefabName">prefab name</param>
   bool Has(string prefabName);

   /// <summary>
   /// Gets an object from the pool
   /// </summary>
   /// <param name="prefabName">prefab name</param>
   GameObject Get(string prefabName);

   /// <summary>
   /// Returns an object to pool
   /// </summary>
   /// <param name="prefabName">pool id</param>
   /// <param name="item">object to return</param>
   void Return(string prefabName, GameObject item);
   /// <summary>
   /// Pools are identified only by prefab name, so Has, Get, Return and Clear cannot tell apart two
   /// prefabs that share a name.
   /// </summary>
   void Clear(string prefabName);
   /// <summary>
   /// Acts on every pool at once, not on a single prefab name.
   /// </summary>
   void ClearAll();
 }
}
