using System;
using System.Collections.Generic;
using System.Linq;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Start;
using TMPro;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>What the server makes happen to the player: levels after won stage battles, PvP sub-divisions and the PvP season's end.</summary>
	[Collection("Engine")]
	public class PlayerProgressJobTests
	{
		private static UIManager Ui
		{
			get { return GameStart.Get<UIManager>(); }
		}

		/// <summary>Frames until the view is shown, then taps on its button until it is closed (a button may take taps only a while after).</summary>
		private static void ClosedByItsButton(UIAssetDescriptionVO pView, string pButton)
		{
			GameStart.RunUntil(() => Ui.GetUIView(pView) != null && Ui.GetUIView(pView).IsInitialized);
			GameStart.RunUntil(() =>
			{
				Taps.Click(pButton);
				return Ui.GetUIView(pView) == null;
			});
		}

		private static string Text(UnityEngine.Component pView, string pPart)
		{
			return pView.transform.Find(pPart).GetComponent<TextMeshProUGUI>().text;
		}

		/// <summary>
		/// Won stage battles give the player their waves' XP, which the server pushes; at the next level's threshold it
		/// pushes the level up, whose popup shows at once (on the battle's end) and closes by its button, and Home's
		/// status bar shows the new level.
		/// </summary>
		[Fact]
		public void WonStageBattlesRaiseThePlayersLevelWithItsPopupAndTheStatusBarShowsIt()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			AccountDataModel lAccount = GameStart.Get<AccountDataModel>();
			CombatModel lCombat = GameStart.Get<CombatModel>();
			int lEnded = 0;
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lEnded++);

			while (lAccount.PlayerLevel == 1)
			{
				GameStart.Get<StartAdventureModeStageSignal>().Dispatch(new StageAddress(EAdventureMapDifficulty.Normal, 0, 0), new Currency(0, 0));
				int lEndedBefore = lEnded;
				GameStart.RunUntil(() => lEnded > lEndedBefore, 30);
				// The server's pushes that follow the end (the XP, a level up) come in meanwhile.
				DateTime lSettled = DateTime.Now.AddSeconds(1);
				GameStart.RunUntil(() => DateTime.Now > lSettled);
			}
			ClosedByItsButton(UiElementNames.PLAYER_LEVEL_UP_POPUP, "collectButton");
			CombatJobTests.EndsOnItsPanelsAndGoesHome(lCombat);

			Assert.Equal("2", Text(UnityEngine.Object.FindObjectOfType<PlayerProgressionWidget>(), "_playerLevelTextField"));
		}

		/// <summary>A PvP result that takes the ELO into another sub-division is followed by its push, whose popup closes by its button.</summary>
		[Fact]
		public void APvPWinIntoTheNextSubDivisionShowsTheNewDivisionPopup()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			PvpRankingModel lRanking = GameStart.Get<AccountDataModel>().PvpRankingModel;
			// The results are sent as a battle's end sends them; the client's answer reads its (empty) team.
			GameStart.Get<CombatModel>().AddHeroes(new CombatWave(EFormationType.FullBack, EActorType.Hero, new List<SlotVO>()));

			// The fighting pit's dialog asks for the player's status first: his sub-division, Bronze (3).
			GameStart.Get<PvpRankingGetMyPvpStatusPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lRanking.SubRankId == 3);
			int lAnswers = 0;
			GameStart.Get<CombatCallbacks>().EndCombatServerAnswerCallback.AddListener((pVictory, pError) => lAnswers++);

			// Each win moves the ELO up by 25, from 1000 into the second sub-division's 1050.
			while (lAnswers < 2)
			{
				AccountJobTests.Send(EndPvPCombatServerCommand.CreateRequest(true));
				int lAnswered = lAnswers;
				GameStart.RunUntil(() => lAnswers > lAnswered);
			}

			// A lower sub-division id is the better one (Gold 1, Silver 2, Bronze 3): the move up is titled a promotion.
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.PVP_RANKING_NEW_DIVISION_POPUP)?.IsInitialized == true);
			Assert.Contains(Localize.Text("pvpRanking_Division_promoted_title"), Ui.GetUIView(UiElementNames.PVP_RANKING_NEW_DIVISION_POPUP).GetComponentsInChildren<TextMeshProUGUI>().Select(pText => pText.text));
			ClosedByItsButton(UiElementNames.PVP_RANKING_NEW_DIVISION_POPUP, "OkButton");
			Assert.Equal(2, lRanking.SubRankId);
		}

		/// <summary>
		/// At the PvP season's end the server pushes the player's rank, ELO and rewards and the currencies; the season's
		/// reward popup shows them and its next season button closes it.
		/// </summary>
		[Fact]
		public void ThePvPSeasonsEndShowsItsRewardsAndELO()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			CashModel lCash = GameStart.Get<CashModel>();
			long lGems = lCash.GetAmount(2);
			DateTime lStart = GameServer.Account.PvpSeasonStart;

			GameServer.Account.PvpSeasonStart = DateTime.UtcNow.AddSeconds(-GameServer.Account.PVP_SEASON_SECONDS);
			GameStart.Get<PvpRankingGetMyPvpStatusPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.PVP_RANKING_SEASON_REWARD_POPUP) != null && lCash.GetAmount(2) > lGems);
			GameServer.Account.PvpSeasonStart = lStart;
			AViewController lPopup = Ui.GetUIView(UiElementNames.PVP_RANKING_SEASON_REWARD_POPUP);

			// The first sub-division's rewards: 10 gems (and its chest's gold); the ELO carried over is the start's.
			Assert.Equal(lGems + 10, lCash.GetAmount(2));
			Assert.Equal(Localize.Number(1000), Text(lPopup, "txtRankingELO"));
			Assert.Equal(Localize.Number(1000), Text(lPopup, "txtCarryOverELO"));
			ClosedByItsButton(UiElementNames.PVP_RANKING_SEASON_REWARD_POPUP, "NextSeasonButton");
		}
	}
}
