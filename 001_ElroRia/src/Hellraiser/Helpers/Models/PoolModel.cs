/*
 * Keeps one pool per prefab name. CreatePool must run before Get can hand out copies, and Return
 * puts a copy back on the free stack instead of destroying it. Every copy made is also tracked, so
 * Clear destroys all of them, whether in use or not.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Models
{
	/// <summary>
	/// Object pools keyed by prefab name. Pooled copies carry their prefab's name, so a copy can be
	/// handed back under its own gameObject.name.
	/// </summary>
	public class PoolModel : IPoolModel
	{
		private class Pool
		{
			public GameObject Prefab;
			public Transform Container;
			public bool WorldPosStays;
			public readonly Stack<GameObject> Free = new Stack<GameObject>();
			public readonly List<GameObject> All = new List<GameObject>();
		}

		private readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

		public void CreatePool(GameObject prefab, bool externalParent = false, bool worldPosStays = false)
		{
			// A later prefab with the same name is ignored; the first keeps the pool.
			if (pools.ContainsKey(prefab.name))
				return;

			Pool pool = new Pool { Prefab = prefab, WorldPosStays = worldPosStays };
			if (externalParent)
			{
				// Only external-parent pools get a container that survives scene loads; other
				// copies are created unparented.
				GameObject container = new GameObject("Pool_" + prefab.name);
				Object.DontDestroyOnLoad(container);
				pool.Container = container.transform;
			}
			pools.Add(prefab.name, pool);
		}

		public bool Has(string prefabName)
		{
			return pools.TryGetValue(prefabName, out Pool pool) && pool.Prefab != null;
		}

		public GameObject Get(string prefabName)
		{
			if (pools.TryGetValue(prefabName, out Pool pool) == false)
				return null;

			GameObject item = pool.Free.Count > 0 ? pool.Free.Pop() : null;
			// This covers both an empty stack and a popped copy that has since been destroyed.
			if (item == null)
			{
				item = Object.Instantiate(pool.Prefab, pool.Container, pool.WorldPosStays);
				item.name = pool.Prefab.name;
				pool.All.Add(item);
			}
			item.SetActive(true);
			return item;
		}

		public void Return(string prefabName, GameObject item)
		{
			if (item == null)
				return;

			if (pools.TryGetValue(prefabName, out Pool pool) == false)
			{
				// An item with no pool is destroyed rather than kept.
				Object.Destroy(item);
				return;
			}

			item.SetActive(false);
			if (pool.Container != null)
				item.transform.SetParent(pool.Container, pool.WorldPosStays);
			// Prevents a copy returned twice from later being handed out twice.
			if (pool.Free.Contains(item) == false)
				pool.Free.Push(item);
		}

		public void Clear(string prefabName)
		{
			if (pools.TryGetValue(prefabName, out Pool pool) == false)
				return;

			for (int i = 0; i < pool.All.Count; i++)
			{
				if (pool.All[i] != null)
					Object.Destroy(pool.All[i]);
			}
			if (pool.Container != null)
				Object.Destroy(pool.Container.gameObject);
			pools.Remove(prefabName);
		}

		public void ClearAll()
		{
			// The keys are copied first because Clear removes entries while the loop runs.
			foreach (string prefabName in new List<string>(pools.Keys))
			{
				Clear(prefabName);
			}
		}
	}
}
