using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Start;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using TMPro;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The PvP ranking dialog (Home's FightingPitButton) and the server's shutdown notice, in the running program.</summary>
	[Collection("Engine")]
	public class PvpRankingJobTests
	{
		/// <summary>A player at Home who gave his name (the name prompt's signal), which opens the fighting pit and the ranking to him.</summary>
		private static void Named()
		{
			GameStart.FirstBattleToHome();
			GameStart.Get<UpdateAccountDataPreServerSignal>().Dispatch("Dagmar");
			GameStart.RunUntil(() => !GameStart.Get<AccountDataModel>().AccountDataVo.IsDefaultAccount);
		}

		/// <summary>A named player's ranking dialog, its first requests answered.</summary>
		private static void OpenTheRankingNamed()
		{
			Named();
			bool lStatus = false;
			bool lRanked = false;
			GameStart.Get<PvPCallbacks>().OnPvpRankingGetCurrentStatusSuccessCallback.AddListener(() => lStatus = true);
			GameStart.Get<PvPCallbacks>().OnPvpRankingGetMyRankingSuccessCallback.AddListener(pRows => lRanked = true);
			Taps.Click("FightingPitButton");
			GameStart.RunUntil(() => lStatus && lRanked);
		}

		private static PvpRankingRankEntry[] Rows<T>() where T : PvpRankingBaseTabbedWidget
		{
			T lTab = Object.FindObjectOfType<T>();
			return lTab == null ? new PvpRankingRankEntry[0] : lTab.GetComponentsInChildren<PvpRankingRankEntry>().Where(pRow => pRow.name.EndsWith("(Clone)")).ToArray();
		}

		private static string Text(Component pPart, string pPath)
		{
			return pPart.transform.Find(pPath).GetComponent<TextMeshProUGUI>().text;
		}

		private static T View<T>(UIAssetDescriptionVO pName) where T : AViewController
		{
			T lView = null;
			GameStart.RunUntil(() => (lView = GameStart.Get<UIManager>().GetUIView<T>(pName)) != null && lView.IsInitialized);
			return lView;
		}

		[Fact]
		public void TheAllianceTabListsTheAlliancesMembers()
		{
			GameStart.Online();
			bool lFounded = false;
			GameStart.Get<AccountCallbacks>().OnCreateAllianceSuccessCallback.AddListener(() => lFounded = true);
			AccountJobTests.Send(CreateAllianceServerCommand.CreateRequest(AllianceAccessType.open, "We hold the line", "en-US", "Iron Ranks", 0, new AllianceCrestVO()));
			GameStart.RunUntil(() => lFounded);
			OpenTheRankingNamed();

			Taps.Click("myButtonPrefab(Clone)");
			GameStart.RunUntil(() => Rows<PvpRankingAllianceTabbedWidget>().Any());
			PvpRankingRankEntry lRow = Assert.Single(Rows<PvpRankingAllianceTabbedWidget>());
			Assert.Equal("Dagmar", Text(lRow, "txtName"));
			Assert.Equal("Iron Ranks", Text(lRow, "txtAllianceName"));
			bool lLeft = false;
			GameStart.Get<AccountCallbacks>().OnLeaveAllianceSuccessCallback.AddListener(() => lLeft = true);
			AccountJobTests.Send(LeaveAllianceServerCommand.CreateRequest());
			GameStart.RunUntil(() => lLeft);
		}

		/// <summary>Another player registered first (a start on another device), then the device is cleared and started anew.</summary>
		private static void AfterAnotherPlayer()
		{
			GameStart.Online();
			// The guest's default mail repeats within a run: the first player sets his own (the settings' account tab) before the device is cleared.
			bool lSet = false;
			GameStart.Get<AccountCallbacks>().SetAccountCredentialsSuccessfull.AddListener(() => lSet = true);
			GameStart.Get<SetAccountCredentialsPreServerSignal>().Dispatch(new NewAccountCredentialsVO("first@example.org", "secret"));
			GameStart.RunUntil(() => lSet);
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("clear");
			GameStart.Reload();
		}

		/// <summary>The top players' rows open the other player's collection map and the player's own profile.</summary>
		[Fact]
		public void ARankingRowOpensThatPlayersCollectionMap()
		{
			AfterAnotherPlayer();
			OpenTheRankingNamed();
			// Out of an alliance, its tab is locked: the second tab open is the top players'.
			Taps.Click("myButtonPrefab(Clone)#2");
			GameStart.RunUntil(() => Rows<PvpRankingTopPlayersTabbedWidget>().Length == 2);

			RowsOpenTheirMaps(Rows<PvpRankingTopPlayersTabbedWidget>(), "txtName", UiElementNames.PVP_RANKING_DIALOG);
		}

		/// <summary>The leaderboard's player tab (Home's rankingButton, a named player's at his next start): the other player's row opens his collection map, the own row the player's own.</summary>
		[Fact]
		public void ALeaderboardRowOpensThatPlayersCollectionMap()
		{
			AfterAnotherPlayer();
			Named();
			GameStart.Reload();
			bool lHome = false;
			GameStart.Get<GeneralCallbacks>().HomeLoaded.AddListener(() => lHome = true);
			GameStart.RunUntil(() => lHome, 30);
			// The offers' dialogs, once, a second after Home: the prime day's over the prime time's.
			UIManager lUi = GameStart.Get<UIManager>();
			foreach (UIAssetDescriptionVO lOffer in new[] { UiElementNames.PRIME_DAY_DIALOG_10000, UiElementNames.PRIME_TIME_DIALOG })
			{
				GameStart.RunUntil(() => lUi.IsVisible(lOffer) && lUi.GetUIView(lOffer).IsInitialized);
				Taps.Click("CloseButton");
			}
			Taps.Click("rankingButton");
			View<LeaderboardDialog>(UiElementNames.LEADERBOARD_DIALOG);
			Taps.Click("myButtonPrefab(Clone)");
			LeaderboardInfamyEntry[] lRows = null;
			GameStart.RunUntil(() => (lRows = Object.FindObjectsOfType<LeaderboardInfamyEntry>().Where(pRow => pRow.AccountId != null).ToArray()).Length == 2);

			RowsOpenTheirMaps(lRows, "txtPlayerName", UiElementNames.LEADERBOARD_DIALOG);
		}

		/// <summary>
		/// A ranking's rows of the other player and of the player (their names in pNamePart): a tap on the other's shows
		/// his collection map; its CloseButton goes back to pRanking, where a tap on the own row shows the player's own map.
		/// </summary>
		private static void RowsOpenTheirMaps(Component[] pRows, string pNamePart, UIAssetDescriptionVO pRanking)
		{
			Component lOther = pRows.Single(pRow => Text(pRow, pNamePart) != "Dagmar");
			lOther.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			CollectionMapDialog lMap = View<CollectionMapDialog>(UiElementNames.COLLECTION_MAP_DIALOG);
			Assert.Equal(Text(lOther, pNamePart), Text(lMap, "playerNameTextField"));
			Taps.Click("CloseButton");
			GameStart.RunUntil(() => GameStart.Get<UIManager>().IsVisible(pRanking));
			pRows.Single(pRow => Text(pRow, pNamePart) == "Dagmar").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			GameStart.RunUntil(() => Object.FindObjectsOfType<CollectionMapDialog>().Any(pMap => pMap.IsInitialized && Text(pMap, "playerNameTextField") == "Dagmar"));
		}

		/// <summary>Another player's collection map, closed: none of his new entries is marked seen, so the player's own stay new.</summary>
		[Fact]
		public void AVisitedCollectionMapLeavesThePlayersNewEntriesNew()
		{
			AfterAnotherPlayer();
			OpenTheRankingNamed();
			Taps.Click("myButtonPrefab(Clone)#2");
			GameStart.RunUntil(() => Rows<PvpRankingTopPlayersTabbedWidget>().Length == 2);
			CollectionMapModel lMaps = GameStart.Get<CollectionMapModel>();
			string[] lNew = lMaps.MyCollectionVO.Collection.Where(pEntry => pEntry.Value.IsNew).Select(pEntry => pEntry.Key).ToArray();

			Rows<PvpRankingTopPlayersTabbedWidget>().Single(pRow => Text(pRow, "txtName") != "Dagmar").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			View<CollectionMapDialog>(UiElementNames.COLLECTION_MAP_DIALOG);
			Assert.Contains(lMaps.VisitorCollectionVO.Collection, pEntry => pEntry.Value.IsNew && lNew.Contains(pEntry.Key));
			Taps.Click("CloseButton");
			// A later request's answer comes after any answer to what the close sent.
			List<int> lStars = null;
			GameStart.Get<CollectionMapCallbacks>().GetCollectorsIDInfoSuccessCallback.AddListener(pStars => lStars = pStars);
			AccountJobTests.Send(GetCollectorsIDInfoServerCommand.CreateRequest(lNew[0]));
			GameStart.RunUntil(() => lStars != null);

			Assert.All(lNew, pId => Assert.True(lMaps.MyCollectionVO.Collection[pId].IsNew));
		}

		[Fact]
		public void YourFormationListsThePvpTeam()
		{
			GameStart.Online();
			OpenTheRankingNamed();

			Taps.Click("YourFormationButton");
			PvpFormationPopup lPopup = View<PvpFormationPopup>(UiElementNames.PVP_FORMATION_POPUP);
			Assert.Equal(2, GameStart.Get<HeroesInventoryModel>().GetFormation(0).heroesCount);
			Assert.Equal(2, lPopup.GetComponentInChildren<SimpleCharListWidget>().VisibleItems().Count);
		}

		[Fact]
		public void TheServersShutdownNoticeShowsItsOverlay()
		{
			GameStart.Online();

			GameStart.Server.NotifyShutdown(GameServer.Program.SHUTDOWN_NOTICE_SECONDS);
			GameStart.RunUntil(() => GameStart.Get<UIManager>().IsVisible(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY));
			Assert.True(GameStart.Get<ConnectionModel>().IsShutdownInProgress);
			Assert.Equal(GameServer.Program.SHUTDOWN_NOTICE_SECONDS, GameStart.Get<ConnectionModel>().TimeLeftTillShutdownInSeconds);
		}
	}
}
