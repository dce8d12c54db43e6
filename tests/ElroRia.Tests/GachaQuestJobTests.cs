using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Start;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The gacha, the quests and the settings' links, by a player's taps from Home.</summary>
	[Collection("Engine")]
	public class GachaQuestJobTests
	{
		private static UIManager Home()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>().IsInitialized);
			return GameStart.Get<UIManager>();
		}

		/// <summary>
		/// The ticket's entry tapped and summoned: a tap on the result during its reveal skips to its
		/// end; the ticket spent, no entry is left and the summon button is off.
		/// </summary>
		[Fact]
		public void ATappedTicketIsSummonedItsRevealSkippedByATapAndWithoutTicketsNoneIsOffered()
		{
			UIManager lUi = Home();
			AViewController lGacha = lUi.Show(UiElementNames.GACHA_DIALOG);
			GameStart.RunUntil(() => lGacha.IsInitialized);
			List<string> lMissed = new List<string>();
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pCondition.StartsWith("No active button")) lMissed.Add(pCondition); };
			Application.logMessageReceived += lLog;

			Taps.Click("ticketUnitInventoryView");
			Taps.Click("SummonButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.GACHA_RESULT_DIALOG)?.IsInitialized == true);
			// The reveal's copy, set beside the views (the dialog holds its prefab).
			GachaResult3DWorldWidget lReveal = Object.FindObjectsOfType<GachaResult3DWorldWidget>().Single(pWidget => pWidget.GetComponentInParent<GachaResultDialog>() == null);
			Assert.True(lReveal.IsPlayingAnimations());
			Taps.Click("spinComponent");
			Application.logMessageReceived -= lLog;

			Assert.Empty(lMissed);
			Assert.False(lReveal.IsPlayingAnimations());
			Assert.True(lReveal.starList[0].activeSelf);
			GameStart.RunUntil(() => GameStart.Get<CashModel>().GetAmount(30) == 0);
			Assert.Null(Object.FindObjectOfType<GachaTicketEntry>());
			Assert.False(lGacha.GetButtonByContainerName("SummonButton").interactable);
		}

		/// <summary>
		/// The intro quest's OK leads to its stage's world on the map; the stage's battle won there
		/// completes the quest, whose reward is collected from the quest complete popup.
		/// </summary>
		[Fact]
		public void TheIntroQuestLeadsToItsStageWhoseWonBattleCompletesTheQuestThatIsCollected()
		{
			UIManager lUi = Home();
			List<string> lFinished = null;
			GameStart.Get<AccountCallbacks>().OnFinishQuestCallback.AddListener((pProducts, pIds) => lFinished = pIds);

			Taps.Click("questButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.INTRO_QUEST_POPUP)?.IsInitialized == true);
			Taps.Click("OKButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.ADVENTURE_MODE_DIALOG)?.IsInitialized == true);
			Taps.Click("SelectButton");
			Taps.Click("ContinueButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.TEAM_MANAGEMENT_DIALOG)?.IsInitialized == true);
			Taps.Click("playButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.VICTORY_DIALOG)?.IsInitialized == true, 60);
			Taps.Click("HomeButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.QUEST_COMPLETE_POPUP)?.IsInitialized == true, 30);
			Taps.Click("CollectRewardButton");
			GameStart.RunUntil(() => lFinished != null);

			Assert.Equal(new[] { "quest.first_fight" }, lFinished);
		}

		/// <summary>The support tab's links print the addresses they open; Facebook's connect asks the sign-in, which cancels.</summary>
		[Fact]
		public void TheSettingsLinksOpenTheirAddressesAndFacebooksConnectAsksTheSignIn()
		{
			UIManager lUi = Home();
			List<string> lOpened = new List<string>();
			int lFacebookError = 0;
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pCondition.StartsWith("OpenURL: ")) lOpened.Add(pCondition); };
			GameStart.Get<AccountCallbacks>().FacebookAuthFailCallback.AddListener(pError => lFacebookError = pError);
			Taps.Click("SettingsButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.SETTINGS_POPUP)?.IsInitialized == true);

			Taps.Click("myButtonPrefab(Clone)#3");
			Application.logMessageReceived += lLog;
			foreach (string lLink in new[] { "PrivacyPoliceButton", "TermsOfUseButton", "CustomerSupportButton" }) Taps.Click(lLink);
			Application.logMessageReceived -= lLog;
			Taps.Click("myButtonPrefab(Clone)#2");
			Taps.Click("ConnectButton");

			Assert.Equal(new[] { "OpenURL: https://www.publisher.example/terms_en/#privacy", "OpenURL: https://www.publisher.example/terms_en/", "OpenURL: https://support.publisher.example/?lang=en&g=25" }, lOpened);
			Assert.Equal(-27, lFacebookError);
		}
	}
}
