using System.Linq;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Start;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Currency = ElroRia.Hellraiser.Account.VOs.Currency;

namespace ElroRia.Tests
{
	/// <summary>The hero dialog's screens by a player's taps: the relic dialog and slots, sell mode, a skill's info, evolution and chaos merge.</summary>
	[Collection("Engine")]
	public class HeroScreensJobTests
	{
		private static CharacterManagementCallbacks Callbacks => GameStart.Get<CharacterManagementCallbacks>();

		/// <summary>A new player Home, with the hero dialog open by its button.</summary>
		private static UIManager HeroDialog(bool pStart = true)
		{
			if (pStart)
			{
				GameStart.Online();
				GameStart.FirstBattleToHome();
			}
			UIManager lUi = GameStart.Get<UIManager>();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>()?.IsInitialized == true);
			Taps.Click("HeroesButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_DIALOG)?.IsInitialized == true);
			return lUi;
		}

		private static bool Shown(string pButton)
		{
			return Object.FindObjectsOfType<Button>().Any(b => b.interactable && b.transform.parent.name == pButton);
		}

		/// <summary>
		/// The relic dialog: a relic picked from the list goes into the hero's slot of its type, is
		/// ranked up with a sacrifice (the other rank-up slots sent empty), and the dialog closes.
		/// </summary>
		[Fact]
		public void RelicDialogTapsEquipARelicRankItUpAndClose()
		{
			UIManager lUi = HeroDialog();
			// The hero dialog's advisor and the relic dialog's, over them at their first opening.
			GameStart.CloseAdvisor();
			EquipmentItemVO lEquipped = null;
			RankUpEquipItemVO lRanked = null;
			Callbacks.HeroEquipItemSuccessCallback.AddListener(pItem => lEquipped = pItem);
			Callbacks.RankUpEquipmentSuccessCallback.AddListener(pItem => lRanked = pItem);

			Taps.Click("RelicManagementButtonContainer");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_EQUIPMENT_DIALOG)?.IsInitialized == true);
			GameStart.CloseAdvisor();
			Taps.Click("m_Content");
			Taps.Click("slotButton#2");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.EQUIPMENT_EQUIP_CONFIRMATION_POPUP)?.IsInitialized == true);
			Taps.Click("ConfirmButton");
			GameStart.RunUntil(() => lEquipped != null);
			Taps.Click("RankUpButtonContainer");
			Taps.Click("m_Content");
			Taps.Click("slotButton");
			Taps.Click("SelectedInventoryItemUpgradeButtonContainer");
			GameStart.RunUntil(() => lRanked != null);
			Taps.Click("CloseButton");
			Taps.Click("CloseButton");
			GameStart.RunUntil(() => !lUi.IsVisible(UiElementNames.CHARACTER_EQUIPMENT_DIALOG));

			Assert.Equal(5002, lEquipped.GetItem.definitionId);
			Assert.Equal(lEquipped.GetItem.id, lRanked.ItemId);
		}

		/// <summary>
		/// What a player can't act on shows nothing to tap: the knight's locked skills (no passive, overpower
		/// at transcendence 0) are no hold targets; the relic details' rank-up and level-up show once a relic is
		/// picked; the picked shield tapped onto the empty attack slot does nothing.
		/// </summary>
		[Fact]
		public void LockedSkillsUnpickedRelicsAndSlotsOfAnotherTypeOfferNothing()
		{
			UIManager lUi = HeroDialog();
			Assert.Equal(2, Object.FindObjectsOfType<SkillInfoComponent>().Length);
			System.Collections.Generic.List<string> lExceptions = new System.Collections.Generic.List<string>();
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pType == LogType.Exception) lExceptions.Add(pCondition + pStackTrace); };
			Application.logMessageReceived += lLog;

			Taps.Click("RelicManagementButtonContainer");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_EQUIPMENT_DIALOG)?.IsInitialized == true);
			Assert.False(Shown("RankUpButtonContainer") || Shown("LevelUpButtonContainer"));
			Taps.Click("m_Content");
			Assert.True(Shown("RankUpButtonContainer") && Shown("LevelUpButtonContainer"));
			Taps.Click("slotButton#1");
			int lFrames = 0;
			GameStart.RunUntil(() => lFrames++ > 10);
			Application.logMessageReceived -= lLog;

			Assert.Empty(lExceptions);
			Assert.False(lUi.IsVisible(UiElementNames.EQUIPMENT_REPLACEMENT_CONFIRMATION_POPUP) || lUi.IsVisible(UiElementNames.EQUIPMENT_EQUIP_CONFIRMATION_POPUP));
		}

		/// <summary>The hero dialog's third relic slot (health) levels up the relic in it.</summary>
		[Fact]
		public void HeroDialogsThirdRelicSlotLevelsUpItsRelic()
		{
			UIManager lUi = HeroDialog();
			ActorDataModel lHero = ((CharacterIconWidget)Object.FindObjectOfType<CharacterManagementDialog>().MainCharacterListWidget.SelectedIcon).ActorDataModel;
			Taps.Click("CloseButton");
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(BuyShopItemServerCommand.CreateRequest("relic_amulet", new Currency(2, 0)));
			EquipmentItemVO lAmulet = null;
			GameStart.RunUntil(() => (lAmulet = GameStart.Get<EquipmentInventoryModel>().AvailableItems.FirstOrDefault(pItem => pItem.GetItem.definitionId == 5003)) != null);
			EquipmentItemVO lEquipped = null;
			Callbacks.HeroEquipItemSuccessCallback.AddListener(pItem => lEquipped = pItem);
			GameStart.Get<HeroEquipItemPreServerSignal>().Dispatch(lHero, lAmulet.GetItem, 2);
			GameStart.RunUntil(() => lEquipped != null);
			LevelUpEquipItemVO lLevelled = null;
			Callbacks.UpgradeEquipmentSuccessCallback.AddListener(pItem => lLevelled = pItem);

			HeroDialog(false);
			Taps.Click("UpgradeButton3Container");
			GameStart.RunUntil(() => lLevelled != null);

			Assert.Equal(lAmulet.GetItem.id, lLevelled.ItemId);
		}

		/// <summary>The hero list's sell buttons: the toggle in normal mode, cancel and confirm only in sell mode.</summary>
		[Fact]
		public void SellModesButtonsShowOnlyInSellMode()
		{
			HeroDialog();
			Assert.True(Shown("SellToggle"));
			Assert.False(Shown("CancelSellModeButton"));

			Taps.Click("SellToggle");

			Assert.False(Shown("SellToggle"));
			Assert.True(Shown("CancelSellModeButton"));
		}

		/// <summary>A press held on a hero's skill shows its info until released.</summary>
		[Fact]
		public void AHeldPressOnASkillShowsItsInfo()
		{
			UIManager lUi = HeroDialog();

			Taps.Press("skillInfoComponent#2");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER)?.IsVisible == true);
			Taps.Release("skillInfoComponent#2");

			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER)?.IsVisible != true);
		}

		/// <summary>Heroes at their stars' top level from the server's AddChar cheat, in the hero dialog after the next start; the first of them selected.</summary>
		private static UIManager TopLevelKnights(int pCount)
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			int lGiven = 0;
			GameStart.Get<GeneralCallbacks>().CheatSuccessCallback.AddListener(() => lGiven++);
			for (int i = 0; i < pCount; i++)
			{
				CommandHandlers.Execute("cheat AddChar knight 1 10 0");
				GameStart.RunUntil(() => lGiven > i);
			}
			CommandHandlers.Execute("Prefs_Save");
			GameStart.Reload();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomeController>() != null, 30);
			UIManager lUi = HeroDialog(false);
			Button[] lIcons = Object.FindObjectsOfType<Button>().Where(b => b.interactable && b.transform.parent.name == "m_Content").ToArray();
			int lIndex = System.Array.FindIndex(lIcons, b => b.GetComponent<CharacterIconWidget>().ActorDataModel.GetLevel(ELevelLikeThing.LEVEL) == 10);
			Taps.Click("m_Content#" + (lIndex + 1));
			return lUi;
		}

		/// <summary>The evolution panel: a sacrifice picked, the evolution confirmed, the server's evolved hero shown.</summary>
		[Fact]
		public void HeroDialogsTapsEvolveAHeroAtItsTopLevel()
		{
			UIManager lUi = TopLevelKnights(1);
			ActorDataModel lEvolved = null;
			Callbacks.EvolutionSuccessCallback.AddListener((pHero, pError) => lEvolved = pHero);

			Taps.Click("PromotionButtonContainer");
			Taps.Click("m_Content");
			Taps.Click("PromotionButtonContainer");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.ERROR_POPUP)?.IsInitialized == true);
			Taps.Click("OkButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MERGE_CONFIRMATION_POPUP)?.IsInitialized == true);
			Taps.Click("btnConfirm");
			GameStart.RunUntil(() => lEvolved != null);

			Assert.Equal(2, lEvolved.Stars);
		}

		/// <summary>The chaos merge panel: a sacrifice of the same stars, the merge confirmed, a pending hero from the server.</summary>
		[Fact]
		public void HeroDialogsTapsStartAChaosMerge()
		{
			UIManager lUi = TopLevelKnights(2);
			ChaosMergeDataModel lPending = null;
			Callbacks.ChaosMergeSuccessCallback.AddListener(pPending => lPending = pPending);

			Taps.Click("ChaosMergeButtonContainer");
			Taps.Click("m_Content");
			Taps.Click("ChaosMergeButtonContainer");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MERGE_CONFIRMATION_POPUP)?.IsInitialized == true);
			Taps.Click("btnConfirm");
			GameStart.RunUntil(() => lPending != null);

			Assert.Equal(2, lPending.Stars);
		}
	}
}
