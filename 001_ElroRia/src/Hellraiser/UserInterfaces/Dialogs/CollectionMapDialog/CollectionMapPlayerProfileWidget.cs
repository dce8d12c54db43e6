/*
 * Fills the profile block of the collection map with ranking and star texts from the player
 * profile and a hero count. It also creates a pie chart and hands it the given pieces. The pieces
 * are passed through unchanged, so their percentages and colors decide the chart.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.UserInterface.Widgets;
using Opencoding.CommandHandlerSystem;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
	public class CollectionMapPlayerProfileWidget : Widget
	{
		[SerializeField]
		private TextMeshProUGUI infamyTitle;
		
		[SerializeField]
		private TextMeshProUGUI infamyPointsValue;

		[SerializeField]
		private TextMeshProUGUI infamyRankValue;
		
		[SerializeField]
		private TextMeshProUGUI fightingPitTitle;
		
		[SerializeField]
		private TextMeshProUGUI fightingPitVictoryTitle;
		
		[SerializeField]
		private TextMeshProUGUI fightingPitVictoryValue;
		
		[SerializeField]
		private TextMeshProUGUI fightingPitRankValue;
		
		[SerializeField]
		private TextMeshProUGUI starsTitle;
		
		[SerializeField]
		private TextMeshProUGUI starsValue;
		
		[SerializeField]
		private TextMeshProUGUI heroCollectionProgressionTitle;
		
		[SerializeField]
		private TextMeshProUGUI heroCollectionProgressionValue;
		
		private PieChartWidget _pieChartWidget;

		public void Initialize(PlayerProfileVO properties, int ownedHeroes, int totalHeroes,
							   List<PieChartPiece> pieChartPieces)
		{
			// With a null profile, the infamy, fighting pit and star texts keep their previous
			// content; the hero count and chart are still set.
			if (properties != null)
			{
				infamyTitle.text = Localize.Text("infamy_points_title");
				infamyPointsValue.text = Localize.Number(properties.InfamyPoints);
				infamyRankValue.text = "#" + Localize.Number(properties.InfamyRank);
				
				fightingPitTitle.text = Localize.Text("fighting_pit_points_title");
				fightingPitVictoryValue.text = Localize.Number(properties.FightingPitPoints);
				fightingPitRankValue.text = "#" + Localize.Number(properties.FightingPitRank);
				
				starsTitle.text = Localize.Text("stars_progression_title");
				starsValue.text = Localize.Number(properties.OwnedStars) + "/" + Localize.Number(properties.TotalStars);
			}
			
			// Moves this widget to the top of its parent's child order.
			transform.SetAsFirstSibling();
			
			heroCollectionProgressionTitle.text = Localize.Text("char_progression_title");
			// Rich text puts the total on a new line, in a smaller size and a fixed color: 12 of
			// 40 reads as "12/" followed by "40" below it.
			heroCollectionProgressionValue.text = Localize.Number(ownedHeroes) + "/\n<size=44><color=#A8AFBA>" +
																				  Localize.Number(totalHeroes) + "</color></size>";
			
			_pieChartWidget = this.GetWidgetInstance<PieChartWidget>();
			_pieChartWidget.Initialize(pieChartPieces);
		}
	}
}
