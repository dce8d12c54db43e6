/*
 * One row of the season-end ranking, showing a name plus a localized rank and points;
 * SetPlayerColors gives the name and rank a fixed color to mark the player's row and leaves the
 * points text as it is.
 */
using Core.Localization;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.AllianceSeasonReward
{
	public class SeasonEndRankingEntry : Widget
	{
		[SerializeField]
		private TextMeshProUGUI txtName;
		[SerializeField]
		private TextMeshProUGUI txtRank;
		[SerializeField]
		private TextMeshProUGUI txtTyrannyValue;

		public void SetValues(string name, int rank, int points)
		{
			txtName.text = name;
			txtRank.text = Localize.Number(rank);
			txtTyrannyValue.text = Localize.Number(points);
		}

		public void SetPlayerColors()
		{
			Color playerColors = new Color(0.6745098f, 1f, 0.35686275f);
			txtName.color = playerColors;
			txtRank.color = playerColors;
		}
	}
}
