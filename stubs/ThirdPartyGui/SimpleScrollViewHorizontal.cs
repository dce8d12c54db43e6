// Replacement for the third-party scroll view (Assets.ThirdParty.Gui): keeps the data items, filters
// and sorts them, and binds one entry per shown item (made from the entry prefab, when one is set)
// through the owner's data-changed callback. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.ThirdParty.Gui
{
	public class SimpleScrollViewHorizontal : MonoBehaviour
	{
		public GameObject entryPrefab;

		private readonly List<GameObject> _entries = new List<GameObject>();
		private Action<GameObject, object> _onDataChanged;
		private Comparison<object> _sorting;
		private Predicate<object> _filter;

		public List<object> DataList { get; private set; } = new List<object>();
		public List<object> SelectedItemData { get; private set; } = new List<object>();

		/// <summary>Every item, whether or not the filter shows it.</summary>
		public List<object> AllDataList { get { return DataList; } }

		public void Initialize(List<object> pData, Vector2 pDirection, MonoBehaviour pOwner, Action<GameObject, object> pOnDataChanged)
		{
			DataList = new List<object>(pData);
			_onDataChanged = pOnDataChanged;
			ForceUpdateData();
		}

		public void SetSorting(Comparison<object> pSorting) { _sorting = pSorting; }

		public void SetFilter(Predicate<object> pFilter)
		{
			_filter = pFilter;
			ForceUpdateData();
		}

		public void AddItem(object pItem)
		{
			DataList.Add(pItem);
			ForceUpdateData();
		}

		public void RemoveItem(object pItem)
		{
			DataList.Remove(pItem);
			SelectedItemData.Remove(pItem);
			ForceUpdateData();
		}

		public void RemoveAll()
		{
			DataList.Clear();
			SelectedItemData.Clear();
			ForceUpdateData();
		}

		public void ClearSelected() { SelectedItemData.Clear(); }

		/// <summary>Rebinds the entries to the filtered items in sort order.</summary>
		public void ForceUpdateData()
		{
			foreach (GameObject lEntry in _entries) Destroy(lEntry);
			_entries.Clear();
			List<object> lShown = DataList.Where(d => _filter == null || _filter(d)).ToList();
			if (_sorting != null) lShown.Sort(_sorting);
			if (entryPrefab == null || _onDataChanged == null) return;
			foreach (object lItem in lShown)
			{
				GameObject lEntry = Instantiate(entryPrefab, transform);
				_entries.Add(lEntry);
				_onDataChanged(lEntry, lItem);
			}
		}
	}
}
