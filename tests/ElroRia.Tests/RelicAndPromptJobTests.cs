using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>A relic's rank-up result and its level-up paid with gems, the console's valid characters cheat, the account prompt's login.</summary>
	[Collection("Engine")]
	public class RelicAndPromptJobTests
	{
		/// <summary>Frames until the client shows pView, initialized.</summary>
		private static void Shown(UIAssetDescriptionVO pView)
		{
			GameStart.RunUntil(() => GameStart.Get<UIManager>().GetUIView(pView)?.IsInitialized == true);
		}

		/// <summary>A new player Home, the relic dialog open by its taps, the first relic (the shield) picked.</summary>
		private static void RelicPicked()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>()?.IsInitialized == true);
			Taps.Click("HeroesButton");
			Shown(UiElementNames.CHARACTER_MANAGEMENT_DIALOG);
			Taps.Click("RelicManagementButtonContainer");
			Shown(UiElementNames.CHARACTER_EQUIPMENT_DIALOG);
			Taps.Click("m_Content");
		}

		/// <summary>
		/// The shield ranked up with a sword: the sword's slot plays the result, EquipmentRankUpResultsPopup
		/// shows (its ConfirmButton closes it), the sacrifice slots are emptied and the sword is gone.
		/// </summary>
		[Fact]
		public void RelicRankUpShowsItsResultAndEmptiesTheSacrificeSlots()
		{
			RelicPicked();
			Taps.Click("RankUpButtonContainer");
			Taps.Click("m_Content");
			Taps.Click("slotButton");
			Taps.Click("SelectedInventoryItemUpgradeButtonContainer");
			Shown(UiElementNames.EQUIPMENT_RANK_UP_RESULTS_POPUP);
			Taps.Click("ConfirmButton");
			RankUpSlotWidget[] lSlots = Object.FindObjectsOfType<RankUpSlotWidget>();
			GameStart.RunUntil(() => !GameStart.Get<UIManager>().IsVisible(UiElementNames.EQUIPMENT_RANK_UP_RESULTS_POPUP) && lSlots.All(s => s.IsSlotEmpty));

			Assert.Equal(5, lSlots.Length);
			// The list's relics: the other sword alone (the shield is the one ranked up).
			Assert.Single(Object.FindObjectsOfType<UnityEngine.UI.Button>(), b => b.interactable && b.transform.parent.name == "m_Content");
		}

		/// <summary>
		/// The shield levelled until the gold runs out (1000: levels 2 to 5); the next level's 1000 gold are
		/// paid with 10 gems through CurrencyConversionConfirmationPopup's ConfirmButton.
		/// </summary>
		[Fact]
		public void RelicLevelUpShortOfGoldIsPaidWithGems()
		{
			RelicPicked();
			List<LevelUpEquipItemVO> lLevelled = new List<LevelUpEquipItemVO>();
			GameStart.Get<CharacterManagementCallbacks>().UpgradeEquipmentSuccessCallback.AddListener(lLevelled.Add);
			for (int i = 1; i <= 4; i++)
			{
				Taps.Click("LevelUpButtonContainer");
				GameStart.RunUntil(() => lLevelled.Count == i);
			}
			// The gold that the server pushes after its reply: none left.
			CashModel lCash = GameStart.Get<CashModel>();
			GameStart.RunUntil(() => lCash.GetAmount(1) == 0);
			long lGems = lCash.GetAmount(2);
			Taps.Click("LevelUpButtonContainer");
			Shown(UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP);
			Taps.Click("ConfirmButton");
			GameStart.RunUntil(() => lLevelled.Count == 5 && lCash.GetAmount(2) != lGems);

			Assert.Equal(6, lLevelled[4].NewLevel);
			Assert.Equal(lGems - 10, lCash.GetAmount(2));
		}

		/// <summary>Once cheat_many_valid_chars has gone through its 29 heroes (all refused), a later failing cheat logs only its refusal.</summary>
		[Fact]
		public void ValidCharsCheatLeavesNoListenerForALaterCheat()
		{
			GameStart.Online();
			GeneralCallbacks lCallbacks = GameStart.Get<GeneralCallbacks>();
			int lAnswers = 0;
			lCallbacks.CheatFailCallback.AddListener(pError => lAnswers++);
			lCallbacks.CheatSuccessCallback.AddListener(() => lAnswers++);
			CommandHandlers.Execute("cheat_many_valid_chars");
			GameStart.RunUntil(() => lAnswers == 29);
			List<string> lExceptions = new List<string>();
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pType == LogType.Exception) lExceptions.Add(pCondition); };
			Application.logMessageReceived += lLog;

			CommandHandlers.Execute("cheat AddChar nobody 1 1 0");
			GameStart.RunUntil(() => lAnswers == 30);
			Application.logMessageReceived -= lLog;

			Assert.Empty(lExceptions);
		}

		/// <summary>
		/// The account's credentials set in settings; after a refused stored login, the account prompt's login
		/// checks the typed account: a wrong password is refused and the prompt stays; the account's own logs
		/// in (the restore's GenericPopup confirmed) and goes Home.
		/// </summary>
		[Fact]
		public void AccountPromptsLoginLogsInWithTheTypedAccount()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			AccountDataModel lAccount = GameStart.Get<AccountDataModel>();
			long lPlayer = lAccount.PlayerId;
			Taps.Click("SettingsButton");
			Shown(UiElementNames.SETTINGS_POPUP);
			Taps.Click("myButtonPrefab(Clone)#2");
			Taps.Type("_inputField", "player@example.com");
			Taps.Type("_inputField#2", "secret");
			Taps.Click("ActionButton");
			GameStart.RunUntil(() => lAccount.AccountDataVo.Mail == "player@example.com");
			Taps.Click("CloseButton");
			CommandHandlers.Execute("Account_LoadDetails player@example.com " + lAccount.AccountDataVo.Name + " wrong " + lAccount.AccountDataVo.AccountHash);
			GameStart.Reload();
			Shown(UiElementNames.ERROR_POPUP);
			Taps.Click("OkButton");
			Shown(UiElementNames.WEB_LOGIN_POPUP);
			ErrorCodes lRefused = ErrorCodes.OK;
			GameStart.Get<AccountCallbacks>().ValidateAccountCredentialsFailed.AddListener(pError => lRefused = pError);

			Taps.Click("BadActionButton");
			Taps.Type("_inputField", "player@example.com");
			Taps.Type("_inputField#2", "nope");
			Taps.Click("ActionButtonBlueHighlight");
			GameStart.RunUntil(() => lRefused != ErrorCodes.OK);
			Assert.True(GameStart.Get<UIManager>().IsVisible(UiElementNames.WEB_LOGIN_POPUP));
			Taps.Type("_inputField#2", "secret");
			Taps.Click("ActionButtonBlueHighlight");
			Shown(UiElementNames.GENERIC_POPUP);
			Taps.Click("OkButton");
			GameStart.RunUntil(() => Object.FindObjectOfType<HomeController>() != null, 30);

			Assert.Equal(ErrorCodes.INVALID_PASSWORD, lRefused);
			Assert.Equal(lPlayer, GameStart.Get<AccountDataModel>().PlayerId);
		}
	}
}
