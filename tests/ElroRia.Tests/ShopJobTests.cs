using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Start;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>
	/// The status bar's and the shop's taps, from Home: the collection map, the currencies and the energy
	/// that open the shop, its category tabs, a relic's reward popup and a gold shortfall paid with gems.
	/// </summary>
	[Collection("Engine")]
	public class ShopJobTests
	{
		private static UIManager Ui
		{
			get { return GameStart.Get<UIManager>(); }
		}

		/// <summary>A new player at Home; the errors and exceptions that the client logs from then on.</summary>
		private static List<string> Home()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>().IsInitialized);
			List<string> lErrors = new List<string>();
			Application.logMessageReceived += (pCondition, pStackTrace, pType) => { if (pType == LogType.Error || pType == LogType.Exception) lErrors.Add(pCondition); };
			return lErrors;
		}

		private static void OpenShop(string pButton)
		{
			Taps.Click(pButton);
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.SHOP_DIALOG)?.GetComponentsInChildren<ShopItemWidget>().Length > 0);
		}

		/// <summary>The shop item's buy button, then the OK of its confirmation popup.</summary>
		private static void Buy(string pButton)
		{
			Taps.Click(pButton);
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.SHOP_PURCHASE_CONFIRMATION_POPUP)?.IsInitialized == true);
			Taps.Click("OkButton");
		}

		[Fact]
		public void TheStatusBarsProfileOpensTheCollectionMapByClassAndItsAllianceVisit()
		{
			List<string> lErrors = Home();
			bool lFounded = false;
			GameStart.Get<AccountCallbacks>().OnCreateAllianceSuccessCallback.AddListener(() => lFounded = true);
			AccountJobTests.Send(CreateAllianceServerCommand.CreateRequest(AllianceAccessType.open, "We hold the line", "en-US", "Iron Guard", 0, new AllianceCrestVO()));
			GameStart.RunUntil(() => lFounded);

			Taps.Click("InvisibleButton");
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.COLLECTION_MAP_DIALOG)?.IsInitialized == true);
			// The knight's and the imp's classes, each a category with its hero.
			Assert.Equal(2, Ui.GetUIView(UiElementNames.COLLECTION_MAP_DIALOG).transform.Find("scrollViewContainer").GetComponentsInChildren<CollectionMapCategoryWidget>().Length);
			Taps.Click("VisitAllianceButton");
			GameStart.RunUntil(() => Ui.IsVisible(UiElementNames.ALLIANCE_INFO_DIALOG));
			Assert.False(Ui.IsVisible(UiElementNames.COLLECTION_MAP_DIALOG));
			Assert.Empty(lErrors);
		}

		[Fact]
		public void TheStatusBarsCurrencyAndEnergyOpenTheShopWhoseTabsShowTheirCategories()
		{
			List<string> lErrors = Home();
			// Gold opens the shop on the store's packages (its category 3 is not listed).
			OpenShop("SoftCurrencyContainer");
			// The shop's advisor, over it at its first opening.
			GameStart.CloseAdvisor();
			ShopDialog lShop = (ShopDialog)Ui.GetUIView(UiElementNames.SHOP_DIALOG);
			Assert.Single(lShop.GetComponentsInChildren<ShopItemWidget>());
			Taps.Click("ShopCategoryItem");
			Assert.Equal(GameStart.Get<ShopModel>().GetCategoryItems(1).Count, lShop.GetComponentsInChildren<ShopItemWidget>().Length);
			Taps.Click("CloseButton");
			GameStart.RunUntil(() => !Ui.IsVisible(UiElementNames.SHOP_DIALOG));

			OpenShop("EnergyWidget");
			Assert.Empty(lErrors);
		}

		[Fact]
		public void ARelicBoughtInTheShopShowsItsRewardPopupWhichItsConfirmCloses()
		{
			List<string> lErrors = Home();
			List<EquipmentItemVO> lRelics = GameStart.Get<EquipmentInventoryModel>().AvailableItems;
			int lOwned = lRelics.Count;
			OpenShop("ShopButton");
			Buy("buyButton#3");
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.REWARD_POPUP)?.IsInitialized == true);
			GameStart.RunUntil(() => lRelics.Count == lOwned + 1);

			// Unconfirmed, the relic stays shown for seconds; confirmed, it slides out at once.
			Taps.Click("confirmButton");
			GameStart.RunUntil(() => !Ui.IsVisible(UiElementNames.REWARD_POPUP), 3);
			Assert.Empty(lErrors);
		}

		[Fact]
		public void AGoldShortfallIsPaidWithTheGemsThatTheConversionPopupNames()
		{
			Home();
			CashModel lCash = GameStart.Get<CashModel>();
			long lGems = lCash.GetAmount(2);
			// Three swords leave 100 gold: the ticket's 200 lacks 100, one gem at the balancing's conversion.
			for (int i = 0; i < 3; i++)
			{
				AccountJobTests.Send(BuyShopItemServerCommand.CreateRequest("relic_sword", new Currency(2, 0)));
				GameStart.RunUntil(() => lCash.GetAmount(1) == 1000 - 300 * (i + 1));
			}
			OpenShop("ShopButton");
			Buy("buyButton#2");
			GameStart.RunUntil(() => Ui.GetUIView(UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP)?.IsInitialized == true);

			Taps.Click("ConfirmButton");
			GameStart.RunUntil(() => lCash.GetAmount(1) == 0 && lCash.GetAmount(2) == lGems - 1 && lCash.GetAmount(30) == 2);
		}
	}
}
