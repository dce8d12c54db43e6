using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The offline start's jobs, by a player's taps on the client's own fake replies (no server).</summary>
	[Collection("Engine")]
	public class OfflineJobTests
	{
		/// <summary>The errors and exceptions that the client logs during the test, each after its log type.</summary>
		private static List<string> s_errors = new List<string>();

		static OfflineJobTests()
		{
			Application.logMessageReceived += (pCondition, pStackTrace, pType) => { if (pType == LogType.Error || pType == LogType.Exception) s_errors.Add(pType + ": " + pCondition); };
		}

		/// <summary>The offline start to Home.</summary>
		private static void Home()
		{
			GameStart.Offline();
			GameStart.FirstBattleToHome();
			s_errors.Clear();
		}

		/// <summary>A player's tap, once the button or toggle (or the world) shows and the screen has settled.</summary>
		private static void TapOnceShown(string pName)
		{
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Selectable>().Any(b => b.interactable && (b.name == pName.Split('#')[0] || b.transform.parent.name == pName.Split('#')[0])) || UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Any(w => w.enabled && w.name == pName), 30);
			DateTime lSettled = DateTime.Now.AddSeconds(1);
			GameStart.RunUntil(() => DateTime.Now > lSettled);
			if (pName.StartsWith("World")) Taps.Tap(pName); else Taps.Click(pName);
		}

		private static void Cheat(string pLine)
		{
			bool lDone = false;
			GameStart.Get<GeneralCallbacks>().CheatSuccessCallback.AddListener(() => lDone = true);
			CommandHandlers.Execute(pLine);
			GameStart.RunUntil(() => lDone);
		}

		/// <summary>
		/// The map opens; World0's first stage is played with the fake's heroes to its victory, its
		/// next stage (the last onboarding stage) too, then Home; a ticket cheated, the gacha summons.
		/// </summary>
		[Fact]
		public void TheMapsFirstStagesArePlayedWithTheFakesHeroesAndThenTheGachaSummons()
		{
			Home();
			UIManager lUi = GameStart.Get<UIManager>();
			CombatModel lCombat = GameStart.Get<CombatModel>();

			foreach (string lTap in new[] { "AdventureMapButton", "World0", "SelectButton", "ContinueButton", "playButton", "NextStageButton", "HomeButton" })
			{
				TapOnceShown(lTap);
			}
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.HOME_PANEL)?.IsInitialized == true, 30);
			Assert.Equal(1, lCombat.CombatVO.StageAddress.StageID);
			Assert.Equal(new[] { "imp", "knight" }, lCombat.GetInitialHeroes().Select(h => h.CollectorID).OrderBy(c => c));
			Cheat("cheat AddCurrency 30 1");
			foreach (string lTap in new[] { "GachaButton", "ticketUnitInventoryView", "SummonButton" })
			{
				TapOnceShown(lTap);
			}
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.GACHA_RESULT_DIALOG)?.IsInitialized == true);

			Assert.DoesNotContain(s_errors, e => e.StartsWith("Exception"));
		}

		/// <summary>The currency cheats change the currencies that the client holds.</summary>
		[Fact]
		public void CurrencyCheatsChangeTheClientsCurrencies()
		{
			Home();
			CashModel lCash = GameStart.Get<CashModel>();

			Cheat("cheat_gold");
			Cheat("cheat AddCurrency 2 100");

			Assert.Equal(10000, lCash.GetAmount(1));
			Assert.Equal(100, lCash.GetAmount(2));
		}

		/// <summary>Home's alliance widget, its proposals, then the row of the one that pPick picks from those the client lists, and its JoinButton.</summary>
		private static void JoinAProposal(Func<List<AllianceBasicDataVO>, AllianceBasicDataVO> pPick)
		{
			List<AllianceBasicDataVO> lProposals = null;
			GameStart.Get<AccountCallbacks>().OnGetRecommendedAlliancesSuccessCallback.AddListener(pAlliances => lProposals = pAlliances);
			TapOnceShown("AllianceHomePanelWidget");
			TapOnceShown("myButtonPrefab(Clone)");
			GameStart.RunUntil(() => lProposals != null);
			string lName = pPick(lProposals).Name;
			Func<ShortAllianceInfoEntry> lRow = () => UnityEngine.Object.FindObjectsOfType<ShortAllianceInfoEntry>().FirstOrDefault(e => e.transform.Find("allianceNameTextField").GetComponent<TextMeshProUGUI>().text == lName);
			GameStart.RunUntil(() => lRow() != null);
			lRow().GetComponentInChildren<Button>().onClick.Invoke();
			TapOnceShown("JoinButton");
		}

		/// <summary>
		/// Joining a listed alliance gives the balancing's member role; left again, a proposal that
		/// the client made up (the console shows one) is founded: the player leads it and opens a
		/// member's options; no error on the way.
		/// </summary>
		[Fact]
		public void AJoinedAllianceGivesABalancingRoleAndAFoundedOneMakesThePlayerItsLeader()
		{
			Home();
			AllianceModel lAlliance = GameStart.Get<AccountDataModel>().AllianceModel;

			JoinAProposal(pAlliances => pAlliances.First(pAlliance => pAlliance.Name == "Open door policy"));
			GameStart.RunUntil(() => lAlliance.Status == AllianceMemberStatus.member);
			// A role that the balancing holds: a member may not kick (an unknown role logs an error).
			Assert.False(lAlliance.HasPermission(PermissionType.KickMember));
			foreach (string lTap in new[] { "JoinButtonContainer", "LeaveButton", "OkButton" })
			{
				TapOnceShown(lTap);
			}
			CommandHandlers.Execute("alliance_show_extra_suggested_alliance true");
			JoinAProposal(pAlliances => pAlliances.Last(pAlliance => pAlliance.IsAutoGenerated));
			TapOnceShown("JoinButtonContainer");
			CommandHandlers.Execute("alliance_show_extra_suggested_alliance false");
			// The alliance's info, now the player's own, lists its members.
			Func<AllianceMemberInfoWidget> lMember = () => UnityEngine.Object.FindObjectsOfType<AllianceMemberInfoWidget>().FirstOrDefault(pRow => pRow.transform.parent.name == "memberListContainer");
			GameStart.RunUntil(() => lMember() != null);
			lMember().transform.Find("button").GetComponent<Button>().onClick.Invoke();
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectOfType<MemberManagementOptionsWidget>() != null);

			Assert.True(lAlliance.HasPermission(PermissionType.KickMember));
			Assert.Empty(s_errors);
		}
	}
}
