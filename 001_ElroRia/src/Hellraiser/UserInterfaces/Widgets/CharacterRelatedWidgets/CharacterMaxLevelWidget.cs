/*
 * Sets the level label to the localized "basic_level" text, a space and the level, clears the
 * fusion label, and shows the completed icon only when isCompleted is true.
 */
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
	public class CharacterMaxLevelWidget : Widget
	{
		[SerializeField] private TextMeshProUGUI txtMaxLevel;
		[SerializeField] private TextMeshProUGUI txtMaxFusion;
		[SerializeField] private GameObject      completedIcon;

		public void Init(bool isCompleted, int Level)
		{
			txtMaxLevel.text = global::Core.Localization.Localize.Text("basic_level") + " " + Level;
			txtMaxFusion.text = string.Empty;
			completedIcon.SetActive(isCompleted);
		}
	}
}
