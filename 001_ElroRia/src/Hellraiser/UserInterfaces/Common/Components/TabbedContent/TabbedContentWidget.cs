using System;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent {
	/// <summary>
	/// One tab of a TabbedContentWidgetController: the controller gives it a button cloned from
	/// MyButtonPrefab and shows one tab at a time through SetActive.
	/// </summary>
	public class TabbedContentWidget : Widget {
		[SerializeField]
		[Header("Tab")]
		private Toggle myButtonPrefab;

		[SerializeField]
		private string buttonNameTextId;

		[SerializeField]
		private string titleTextId;

		public Toggle MyButtonPrefab => myButtonPrefab;

		public string ButtonNameTextId => buttonNameTextId;

		public string TitleTextId => titleTextId;

		public Toggle MyButtonInstance { get; set; }

		/// <summary>Raised each time the tab is shown.</summary>
		public event Action OnGetFocus;

		/// <summary>Raised each time the tab is hidden.</summary>
		public event Action OnLostFocus;

		public void SetActive(bool pActive) {
			gameObject.SetActive(pActive);
			Action lHandler = pActive ? OnGetFocus : OnLostFocus;
			if (lHandler != null) {
				lHandler();
			}
		}
	}
}
