using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent {
	/// <summary>
	/// Supplies the rows of a ListScrollRect. GetListItem gets the row object to reuse, or null
	/// when a new one has to be made, and returns the row filled for that index.
	/// </summary>
	public interface IContentFiller {
		GameObject GetListItem(int index, int itemType, GameObject obj);

		int GetItemCount();

		int GetItemType(int index);
	}
}
