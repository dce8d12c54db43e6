using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent {
	/// <summary>
	/// Scroll list whose rows come from the IContentFiller on this object or a parent. Rows are
	/// recycled per item type when the content is refreshed.
	/// </summary>
	public class ListScrollRect : ScrollRect {
		public enum ListAnchor {
			Beginning,
			Middle,
			End
		}

		public struct ListItemInfo {
			public int index;
			public int type;
			public GameObject obj;
		}

		private IContentFiller _filler;

		public List<ListItemInfo> VisibleItems { get; private set; } = new List<ListItemInfo>();

		public bool Initialized { get; private set; }

		/// <summary>Set to have the rows read again on the next LateUpdate.</summary>
		public bool MarkForRefresh { get; set; }

		/// <summary>The rows are not clipped to a viewport, so every row is shown.</summary>
		public bool IsDisplayingStart => true;

		public bool IsDisplayingEnd => true;

		public void Initialize() {
			_filler = GetComponentInParent<IContentFiller>();
			if (content == null) {
				content = transform as RectTransform;
			}
			Initialized = true;
			RefreshContent();
		}

		/// <summary>
		/// Asks the filler for every row again, handing back a row of the same type to reuse.
		/// Rows left over are destroyed.
		/// </summary>
		public void RefreshContent() {
			MarkForRefresh = false;
			Dictionary<int, Queue<GameObject>> lPool = new Dictionary<int, Queue<GameObject>>();
			foreach (ListItemInfo lInfo in VisibleItems) {
				if (!lPool.ContainsKey(lInfo.type)) {
					lPool[lInfo.type] = new Queue<GameObject>();
				}
				lPool[lInfo.type].Enqueue(lInfo.obj);
			}
			VisibleItems.Clear();
			int lCount = _filler.GetItemCount();
			for (int i = 0; i < lCount; i++) {
				int lType = _filler.GetItemType(i);
				GameObject lReused = lPool.ContainsKey(lType) && lPool[lType].Count > 0 ? lPool[lType].Dequeue() : null;
				GameObject lRow = _filler.GetListItem(i, lType, lReused);
				lRow.transform.SetParent(content, false);
				lRow.transform.SetSiblingIndex(i);
				VisibleItems.Add(new ListItemInfo { index = i, type = lType, obj = lRow });
			}
			foreach (Queue<GameObject> lLeft in lPool.Values) {
				foreach (GameObject lRow in lLeft) {
					Destroy(lRow);
				}
			}
		}

		public void GoToListItem(int pIndex) {
			ScrollToListItem(pIndex, ListAnchor.Beginning);
		}

		/// <summary>
		/// Moves the content so the row lies at the anchor; the row sizes give its offset.
		/// </summary>
		public void ScrollToListItem(int pIndex, ListAnchor pAnchor, float pOffset = 0f, float pSpeed = 0f) {
			if (!Initialized || pIndex < 0 || pIndex >= VisibleItems.Count) {
				return;
			}
			float lPosition = pOffset;
			for (int i = 0; i < pIndex; i++) {
				lPosition += RowSize(VisibleItems[i].obj);
			}
			if (pAnchor == ListAnchor.Middle) {
				lPosition += RowSize(VisibleItems[pIndex].obj) / 2f;
			} else if (pAnchor == ListAnchor.End) {
				lPosition += RowSize(VisibleItems[pIndex].obj);
			}
			velocity = Vector2.zero;
			content.anchoredPosition = vertical ? new Vector2(content.anchoredPosition.x, lPosition) : new Vector2(-lPosition, content.anchoredPosition.y);
		}

		private float RowSize(GameObject pRow) {
			RectTransform lRect = pRow.transform as RectTransform;
			if (lRect == null) {
				return 0f;
			}
			return vertical ? lRect.sizeDelta.y : lRect.sizeDelta.x;
		}

		protected void LateUpdate() {
			if (Initialized && MarkForRefresh) {
				RefreshContent();
			}
		}
	}
}
