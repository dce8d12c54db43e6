/*
 * Turns each tabbed content widget among the holders into a tab. It creates the widget's toggle
 * button under the button container, labels it, and shows or hides the content by the holder's
 * DisableOnStart flag. At play time the buttons share one toggle group and send changes to
 * OnTabClicked, which hides the displayed content, shows the chosen one and refreshes the title.
 * SwitchToWidget takes the same path from code and also sets the toggles itself.
 */
using System.Collections.Generic;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent {
	public class TabbedContentWidgetController : Widget {
		[SerializeField]
		[Header("Tabbed Controller Content")]
		private Transform buttonContainer;

		[SerializeField]
		public TextMeshProUGUI titleTextField;

		[SerializeField]
		private ToggleGroup toggleGroup;

		private List<TabbedContentWidget> instantiatedContents;
		private List<Toggle> instantiatedButtons;

		public TabbedContentWidget CurrentlyDisplayedContent { get; private set; }

		/// <summary>
		/// Runs after base.InstantiateWidgets, which fills WidgetHolders. If several holders are
		/// not disabled on start, each is shown and the last becomes CurrentlyDisplayedContent:
		/// with A and B both enabled, B ends up current.
		/// </summary>
		public override void InstantiateWidgets(List<WidgetHolder> parentWidgetHolders) {
			base.InstantiateWidgets(parentWidgetHolders);

			// Instead of iterating the widgetholders and always take the next widget,
			// iterate the widgetholders and take the ones that are widgets and work on those.
			for (int holderIndex = 0; holderIndex < WidgetHolders.Count; holderIndex++) {
				WidgetHolder holder = WidgetHolders[holderIndex];

				TabbedContentWidget tabbedContentWidget = holder.WidgetInstance as TabbedContentWidget;

				if (tabbedContentWidget == null) {
					continue;
				}

				// Instantiate button and assure correct sorting order.
				tabbedContentWidget.MyButtonInstance = Instantiate(tabbedContentWidget.MyButtonPrefab);
				tabbedContentWidget.MyButtonInstance.transform.SetParent(buttonContainer, false);

				// The group and listener are wired only in play mode; in the editor the buttons
				// are just built and labelled.
				if (Application.isPlaying) {
					tabbedContentWidget.MyButtonInstance.group = toggleGroup;
					// The listener ignores the new toggle value and always passes true, so
					// OnTabClicked leaves isOn to the toggle group.
					tabbedContentWidget.MyButtonInstance.onValueChanged.AddListener((bool isActive) => { OnTabClicked(tabbedContentWidget, true); });
				}

				// Assign name to button.
				TextMeshProUGUI buttonNameText = tabbedContentWidget.MyButtonInstance.GetComponentInChildren<TextMeshProUGUI>();
				if (buttonNameText != null && !string.IsNullOrEmpty(tabbedContentWidget.ButtonNameTextId)) {
					buttonNameText.text = tabbedContentWidget.ButtonNameTextId;
				}

				// Handling possibility of disabling content in the editor.
				tabbedContentWidget.gameObject.SetActive(!holder.DisableOnStart);

				if (!holder.DisableOnStart) {
					tabbedContentWidget.MyButtonInstance.isOn = true;
					CurrentlyDisplayedContent = tabbedContentWidget;
				}
			}
			UpdateTitle();
		}

		private void OnTabClicked(TabbedContentWidget contentToOpen, bool isChangedByClickEvent) {
			if (contentToOpen.Equals(CurrentlyDisplayedContent)) {
				// The content to open is identical to the displayed content. Therefore we dont need to do anything.
				return;
			}

			if (CurrentlyDisplayedContent != null) {
				CurrentlyDisplayedContent.SetActive(false);
				// Only code-driven switches set the toggles by hand; a click has already changed
				// them.
				if (isChangedByClickEvent == false) {
					CurrentlyDisplayedContent.MyButtonInstance.isOn = false;
				}
			}
			CurrentlyDisplayedContent = contentToOpen;
			CurrentlyDisplayedContent.SetActive(true);
			if (isChangedByClickEvent == false) {
				CurrentlyDisplayedContent.MyButtonInstance.isOn = true;
			}
			UpdateTitle();
		}

		/// <summary>
		/// Leaves the title as it is when nothing is displayed, the field is unassigned or the
		/// content has no title id; otherwise the id itself becomes the text.
		/// </summary>
		public void UpdateTitle() {
			if (CurrentlyDisplayedContent != null) {
				string currentItemText = CurrentlyDisplayedContent.TitleTextId;
				if (titleTextField != null && !string.IsNullOrEmpty(currentItemText)) {
					titleTextField.text = CurrentlyDisplayedContent.TitleTextId;
				}
			}
		}

		public void SwitchToWidget(TabbedContentWidget contentToOpen) {
			OnTabClicked(contentToOpen, false);
		}

		/// <summary>
		/// Changes only whether the button can be clicked; the content's visibility and
		/// CurrentlyDisplayedContent stay the same.
		/// </summary>
		public void SetTabAccess(TabbedContentWidget tabbedContentWidget, bool status) {
			tabbedContentWidget.MyButtonInstance.interactable = status;
		}
	}
}
