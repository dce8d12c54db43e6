/*
 * Checks two PvP models directly, with no server: the ranking model's season state as season data
 * changes, and the fighting-pit model's tier timer. xUnit runs the constructor before each test,
 * so every test starts from a reset engine and builds its own model.
 */
using System.Collections.Generic;
using Assets.Sources.ElroRia.Hellraiser.PvP.Models;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.PvpRanking.Models;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The modes entered from Home: PvP season state and the fighting-pit tier clock.</summary>
	[Collection("Engine")]
	public class HomeModesTests
	{
		public HomeModesTests()
		{
			GameStart.Reset();
		}

		[Fact]
		public void PvPStatusMovesThroughPreSeasonAndSeasonToNoSeasonRaisingOneEventPerChange()
		{
			Things.Bind(new TimeCallbacks());
			PvpRankingModel lModel = new PvpRankingModel();
			List<EPvPSeasonStates> lStates = new List<EPvPSeasonStates>();
			lModel.OnSeasonStateChanged += () => lStates.Add(lModel.SeasonState);

			lModel.SetSeasonData(1000, 500, 200, 100, 60);
			// This call repeats the one before it exactly, so it must raise no event; only three
			// state changes are expected in all.
			lModel.SetSeasonData(1000, 500, 200, 100, 60);
			lModel.SetSeasonData(1000, 500, 200, 0, 60);
			lModel.SetSeasonData(1000, 0, 200, 0, 60);

			Assert.Equal(new[] { EPvPSeasonStates.PreSeason, EPvPSeasonStates.Season, EPvPSeasonStates.NoSeasonPlanned }, lStates);
			// 800 is the last call's first argument minus its third: 1000 − 200.
			Assert.Equal(800, (int)lModel.SeasonTime.TotalDuration.TotalSeconds);
		}

		[Fact]
		public void FightingPitTierStartsOnlyWhenTimeIsLeft()
		{
			PvPFightingPitModel lModel = new PvPFightingPitModel();
			int lStarts = 0;
			lModel.OnTierStarted += () => lStarts++;

			lModel.SetTierTimeLeft(0);
			Assert.False(lModel.IsTierRunning);

			lModel.SetTierTimeLeft(3600);
			// A second positive value while the tier runs raises no second start. The time left
			// follows the latest value, 1800 s, less the time that has passed since, hence the
			// 1790–1800 range.
			lModel.SetTierTimeLeft(1800);

			Assert.True(lModel.IsTierRunning);
			Assert.Equal(1, lStarts);
			Assert.InRange(lModel.TimeLeftInCurrentTier.TotalSeconds, 1790, 1800);
		}
	}
}
