/*
 * Drives the running client through its UIManager and the widgets' own click events, and checks
 * how views stack, close and mirror the models. Each test starts the client with GameStart.Online,
 * and some go on to Home with FirstBattleToHome. A test then shows or opens a view by its
 * UiElementNames entry and waits with GameStart.RunUntil until the view is initialized. Buttons,
 * toggles and fields are driven directly, and the results are compared with models fetched through
 * GameStart.Get. A prefab named apart from its class is registered under the element's path before
 * that view can load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SkillInformationDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Settings;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using TMPro;
using ElroRia.Start;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Equipment;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The user interface: the UIManager's views by name, the dialogs' buttons, the bars and lists.</summary>
	[Collection("Engine")]
	public class UiJobTests
	{
		/// <summary>
		/// Two shows of one dialog name plus a popover check both stacking and closing by name.
		/// </summary>
		[Fact]
		public void UIManagerStacksDialogsAndPopoversByNameAndClosesTheTopOne()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			// The popover's prefab is named apart from its class.
			Resources.Register(UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER.path, ViewPrefabs.Build(UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER.name, typeof(SkillTooltipPopover)));
			// The count is kept as a baseline, so the assert measures only what this test opens,
			// not what the start left open.
			int lOpen = lUi.DialogsAndPoupsCount;
			// Showing the same name twice yields two controllers; the earlier is hidden rather
			// than replaced and comes back when the later closes.
			AViewController lFirst = lUi.Show(UiElementNames.ADVENTURE_MODE_DUMMY_DIALOG);
			AViewController lSecond = lUi.Show(UiElementNames.ADVENTURE_MODE_DUMMY_DIALOG);
			Assert.False(lFirst.IsVisible);
			Assert.Same(lSecond, lUi.GetTopView());
			SkillTooltipPopover lPopover = lUi.ShowPopover<SkillTooltipPopover>(UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER, Vector3.zero);
			Assert.Equal(lOpen + 2, lUi.DialogsAndPoupsCount);

			// The popovers' close button covers the screen while one is open.
			Button lPopoverClose = GameObject.Find("PopoverCloseButton").GetComponent<Button>();
			// Invoking onClick runs its listeners directly, with no event system or raycast, so
			// the full-screen cover needs no layout.
			lPopoverClose.onClick.Invoke();
			Assert.False(lPopoverClose.gameObject.activeSelf);
			// Closing by name acts on the later of the two same-named dialogs, as the following
			// asserts on lFirst show.
			lUi.Close(UiElementNames.ADVENTURE_MODE_DUMMY_DIALOG);
			// Views are destroyed over later frames; a destroyed Unity object tests false, which
			// is what the negations wait for.
			GameStart.RunUntil(() => !lSecond && !lPopover);
			Assert.True(lFirst.IsVisible);
			Assert.Same(lFirst, lUi.GetTopView());
		}

		/// <summary>
		/// The popup is opened first and the dialog over it, so the close below acts on a view that
		/// is not on top.
		/// </summary>
		[Fact]
		public void ClosingAPopupUnderALaterDialogLeavesThatDialogOnTopForTheCloseButton()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			int lOpen = lUi.DialogsAndPoupsCount;
			AViewController lPopup = lUi.Show(UiElementNames.SETTINGS_POPUP);
			AViewController lDialog = lUi.Show(UiElementNames.ADVENTURE_MODE_DUMMY_DIALOG);
			// Both views finish initializing before the close, so it acts on fully built views.
			GameStart.RunUntil(() => lPopup.IsInitialized && lDialog.IsInitialized);
			lUi.Close(UiElementNames.SETTINGS_POPUP);
			Assert.Same(lDialog, lUi.GetTopView());

			// The status bar's close button closes the top view: the dialog, at the first tap.
			Assert.True(lUi.TryToRemoveTopView());
			GameStart.RunUntil(() => !lDialog);
			// Back at the baseline, so the popup and the dialog are both gone from the count.
			Assert.Equal(lOpen, lUi.DialogsAndPoupsCount);
		}

		[Fact]
		public void ARequestShowsTheBusyBlockerAndAnErrorReplyTheErrorPopupThatOkCloses()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			int lOpen = lUi.DialogsAndPoupsCount;
			// A finish-quest request for an unknown quest id gets an error reply; the busy blocker
			// is already visible at dispatch, before any frame runs.
			GameStart.Get<FinishQuestPreServerSignal>().Dispatch(new List<string> { "no_such_quest" });
			Assert.True(lUi.IsVisible(UiElementNames.BUSY_BLOCKER));

			// The error popup appears only once the reply has arrived over some frames, and by
			// then the blocker is hidden again.
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.ERROR_POPUP) != null && lUi.GetUIView(UiElementNames.ERROR_POPUP).IsInitialized);
			Assert.False(lUi.IsVisible(UiElementNames.BUSY_BLOCKER));
			ErrorPopup lPopup = lUi.GetUIView<ErrorPopup>(UiElementNames.ERROR_POPUP);
			lPopup.GetButtonByContainerName("OkButton").onClick.Invoke();
			GameStart.RunUntil(() => !lPopup);
			// The count returns to the baseline, so neither the blocker nor the popup stays
			// counted after OK.
			Assert.Equal(lOpen, lUi.DialogsAndPoupsCount);
		}

		[Fact]
		public void TheStatusBarShowsTheCurrencyAndEnergyOfTheModels()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			// The status bar's VO is given null; ShowCurrencies then chooses what the bar lists,
			// with the -1 entry passed as it stands.
			AViewController lBar = lUi.Show(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE, new MainStatusBarPanelVO(null));
			GameStart.RunUntil(() => lBar.IsInitialized);
			lUi.ShowCurrencies(new List<int> { (int)CurrencyType.SoftCurrency, -1 });
			CashModel lCash = GameStart.Get<CashModel>();
			long lGold = lCash.GetAmount((int)CurrencyType.SoftCurrency);
			// The expected text goes through the same Localize.Number the client uses, so number
			// formatting cannot break the comparison.
			Assert.Equal(Localize.Number(lGold), Text(lBar, "SoftCurrencyContainer/CurrencyWidget/_txtCurrencyTMP"));
			// Contains rather than Equal, as the energy label can carry more than the bare amount.
			Assert.Contains(GameStart.Get<EnergyModel>().AdventureModeEnergyVo.Amount.ToString(), Text(lBar, "EnergyWidget/EnergyWidget/txtEnergy"));

			// The cheat's reply carries no currencies: the client's currency request brings the new amount.
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("cheat_gold");
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(GetCurrenciesServerCommand.CreateRequest());
			// The wait ends once the model's gold exceeds the earlier amount; the bar's label is
			// then compared without any further call, so it follows the model by itself.
			GameStart.RunUntil(() => lCash.GetAmount((int)CurrencyType.SoftCurrency) > lGold);
			Assert.Equal(Localize.Number(lCash.GetAmount((int)CurrencyType.SoftCurrency)), Text(lBar, "SoftCurrencyContainer/CurrencyWidget/_txtCurrencyTMP"));
		}

		[Fact]
		public void TheLoginPopupRefusesAnEmptyMailAndRegistersAValidOne()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			// The web login prefab carries the login popup's class under another name.
			Resources.Register(UiElementNames.WEB_LOGIN_POPUP.path, ViewPrefabs.Build(UiElementNames.WEB_LOGIN_POPUP.name, typeof(LoginPopup)));
			bool lCreated = false;
			// The VO's first callback sets lCreated, which is what the test waits on for a
			// completed registration.
			AViewController lPopup = lUi.Show(UiElementNames.WEB_LOGIN_POPUP, new LoginPopupVO(() => lCreated = true, null));
			GameStart.RunUntil(() => lPopup.IsInitialized);
			EmailLoginWidget lLogin = lPopup.GetWidgetInstance<EmailLoginWidget>();
			// The fields are used by index: 0 is filled with the mail, 1 with the password.
			List<ValidationInputFieldWidget> lFields = lLogin.GetAllWidgetInstances<ValidationInputFieldWidget>();
			UIButton lCreate = lLogin.GetButtonByContainerName("ActionButton");

			lFields[1].text = "secret";
			lCreate.onClick.Invoke();
			// With only the password set, the click shows the mail field's error frame and queues
			// no message, so validation runs before anything is sent.
			Assert.True(lFields[0].transform.Find("_errorFrame").gameObject.activeSelf);
			Assert.False(GameStart.Get<SentMessagesModel>().HasEnqueuedMessages);

			lFields[0].text = "new.player@example.com";
			lCreate.onClick.Invoke();
			GameStart.RunUntil(() => lCreated);
			// After registration the popup is destroyed and the account model holds the entered
			// mail.
			Assert.False(lPopup);
			Assert.Equal("new.player@example.com", GameStart.Get<AccountDataModel>().AccountDataVo.Mail);
		}

		[Fact]
		public void TheSettingsPopupOpensOnTheGameTabWhoseMusicToggleSetsThePreferenceAndSwitchesTabs()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lPopup = lUi.Show(UiElementNames.SETTINGS_POPUP);
			GameStart.RunUntil(() => lPopup.IsInitialized);
			TabbedContentWidgetController lTabs = lPopup.GetWidgetInstance<TabbedContentWidgetController>();
			GameSettingsWidget lGame = lTabs.GetWidgetInstance<GameSettingsWidget>();
			// Right after initialization the tabbed widget displays the game settings tab.
			Assert.Same(lGame, lTabs.CurrentlyDisplayedContent);

			UIToggle lMusic = lGame.GetToggleByContainerName("MusicToggle");
			// The test takes music to start on: flipping it writes a volume of 0, and the read's
			// default of 1 makes an unwritten preference fail.
			lMusic.isOn = !lMusic.isOn;
			Assert.Equal(0f, Things.Get<IAccountPreferenceModel>().GetFloat(EPreferenceKey.MusicVolume, 1));

			AccountSettingsWidget lAccount = lTabs.GetWidgetInstance<AccountSettingsWidget>();
			// Turning on the account tab's own toggle switches tabs; the game tab's object is
			// deactivated, not destroyed.
			lAccount.MyButtonInstance.isOn = true;
			Assert.Same(lAccount, lTabs.CurrentlyDisplayedContent);
			Assert.False(lGame.gameObject.activeSelf);
		}

		[Fact]
		public void TheGameTabsLanguageButtonListsEachLanguageOfTheLocaInItsPopup()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lSettings = lUi.Show(UiElementNames.SETTINGS_POPUP);
			GameStart.RunUntil(() => lSettings.IsInitialized);
			lSettings.GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<GameSettingsWidget>().GetButtonByContainerName("LanguageButton").onClick.Invoke();

			// The button opens the language popup, so it is looked up by name after the click.
			AViewController lPopup = lUi.GetUIView(UiElementNames.LANGUAGE_SELECTION_POPUP);
			GameStart.RunUntil(() => lPopup.IsInitialized);
			string[] lLanguages = GameStart.Get<LocaModel>().GetAvailableLanguages();
			LanguageEntryView[] lEntries = lPopup.transform.Find("languagesGrid").GetComponentsInChildren<LanguageEntryView>();
			// One entry is expected for each language the loca model offers.
			Assert.Equal(lLanguages.Length, lEntries.Length);
			// The second entry's label must be the localized text of that language's ISO code
			// turned into a text id; this needs at least two languages.
			Assert.Equal(Localize.Text(LanguageCodeConverters.ISOToTextID(lLanguages[1])), lEntries[1].transform.Find("languageField").GetComponent<TextMeshProUGUI>().text);
		}

		[Fact]
		public void TheTeamDialogListsTheHeroesAndItsConfirmSavesTheChangedFormation()
		{
			// The hero list's item prefab (an icon asset, which start/ViewPrefabs does not give), with
			// the class information asset that it refers to, blank.
			GameObject lIcon = ViewPrefabs.Build(AssetsNames.CHARACTER_ICON_WIDGET.name, typeof(CharacterIconWidget));
			ClassInformationSO lClasses = ScriptableObject.CreateInstance<ClassInformationSO>();
			// An empty class list leaves the icon with no class entries to look up.
			lClasses.ClassInfos = new CharacterClassInfo[0];
			// classInformation is a non-public field of BaseIconComponent, set by reflection
			// because a prefab built in code has no serialized value; a renamed field makes
			// GetField return null and SetValue throw.
			typeof(BaseIconComponent).GetField("classInformation", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lIcon.GetComponent<CharacterIconWidget>(), lClasses);
			// The icon prefab is registered before Online, so the hero list loads this one.
			Resources.Register(AssetsNames.CHARACTER_ICON_WIDGET.path, lIcon);
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			AViewController lTeam = lUi.Show(UiElementNames.TEAM_MANAGEMENT_DIALOG, new TeamManagementDialogVO(null, null, null, new List<ActorDataModel>(), string.Empty));
			GameStart.RunUntil(() => lTeam.IsInitialized);
			HeroesInventoryModel lHeroes = GameStart.Get<HeroesInventoryModel>();
			List<ActorDataModel> lInTeam = lHeroes.GetFormation(0).GetAllHerosInFormation();
			// Inactive icons are included, and each icon's data is read as the hero it shows.
			object[] lListed = lTeam.GetWidgetInstance<MainCharacterListWidget>().GetComponentsInChildren<CharacterIconWidget>(true).Select(i => i.data).ToArray();
			// Only heroes outside formation 0 are listed: with 8 heroes and 3 in the team, 5 icons
			// are expected.
			Assert.Equal(lHeroes.GetHeroes().Count - lInTeam.Count, lListed.Length);
			// This needs formation 0 to hold at least one hero.
			Assert.DoesNotContain(lInTeam[0], lListed);
			EFormationType lType = lHeroes.GetFormation(0).Type;

			// The formation change is checked only after the dialog closes, since the save happens
			// when it closes.
			lTeam.transform.Find("changeFormationButton").GetComponent<Button>().onClick.Invoke();
			// The status bar's close button closes the top dialog, which saves its team first.
			lUi.TryToRemoveTopView();
			GameStart.RunUntil(() => !lTeam);
			Assert.NotEqual(lType, lHeroes.GetFormation(0).Type);
		}

		[Fact]
		public void TheShopDialogFromHomeListsTheServersItemsAndBuysThroughItsConfirmationUntilTooLittleIsLeft()
		{
			GameStart.Online();
			// The shop is opened from Home, which FirstBattleToHome reaches first.
			GameStart.FirstBattleToHome();
			UIManager lUi = GameStart.Get<UIManager>();
			HomePanel lHome = Object.FindObjectOfType<HomePanel>();
			GameStart.RunUntil(() => lHome.IsInitialized);
			bool lPackagesLoaded = false;
			// The listener is added before the shop opens, so a product load during opening is not
			// missed.
			GameStart.Get<ShopModel>().OnPaymentProductsLoaded.AddListener(() => lPackagesLoaded = true);
			// Opening logs no error: the category icons' bundle is there, and the payment module keeps its package list answer.
			List<string> lErrors = new List<string>();
			// Only errors and exceptions are collected, and the handler is removed once the shop
			// is loaded so later logs don't count.
			Application.LogCallback lLog = (pCondition, pStackTrace, pType) => { if (pType == LogType.Error || pType == LogType.Exception) lErrors.Add(pCondition); };
			Application.logMessageReceived += lLog;
			lHome.GetButtonByContainerName("ShopButton").onClick.Invoke();
			AViewController lShop = lUi.GetUIView(UiElementNames.SHOP_DIALOG);
			// The wait covers three things: the dialog's initialization, at least one item widget,
			// and the loaded payment products.
			GameStart.RunUntil(() => lShop.IsInitialized && lShop.GetComponentsInChildren<ShopItemWidget>().Length > 0 && lPackagesLoaded);
			Application.logMessageReceived -= lLog;
			Assert.Empty(lErrors);
			// The shop shows the items of category 1.
			Assert.Equal(GameStart.Get<ShopModel>().GetCategoryItems(1).Count, lShop.GetComponentsInChildren<ShopItemWidget>().Length);

			CashModel lCash = GameStart.Get<CashModel>();
			List<EquipmentItemVO> lEquipment = GameStart.Get<EquipmentInventoryModel>().AvailableItems;
			int lOwned = lEquipment.Count;
			long lGold = lCash.GetAmount((int)CurrencyType.SoftCurrency);
			// The sword costs 300 gold; bought until less is left, the last try is held back by the client's cost check.
			for (; lGold >= 300; lGold -= 300)
			{
				// Each pass buys one sword and waits until the gold drops by exactly 300 and one
				// equipment item is added. With 750 gold the loop buys at 750 and 450; 150 is left
				// and the loop ends.
				BuyInShop(lShop, "relic_sword");
				GameStart.RunUntil(() => lCash.GetAmount((int)CurrencyType.SoftCurrency) == lGold - 300 && lEquipment.Count == lOwned + 1);
				lOwned++;
			}
			BuyInShop(lShop, "relic_sword");
			// The last try opens the currency conversion popup instead of buying.
			Assert.True(lUi.IsVisible(UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP));
			Assert.False(GameStart.Get<SentMessagesModel>().HasEnqueuedMessages);
		}

		/// <summary>
		/// Home's prime day icon opens the offer's dialog with its reward; its buy button opens the shop on
		/// the store's packages, whose purchase the billing stand-in answers unpaid: the failure popup, nothing granted.
		/// </summary>
		[Fact]
		public void ThePrimeDayIconShowsTheOffersRewardAndItsBuyLeadsToAStorePackageAnsweredUnpaid()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			UIManager lUi = GameStart.Get<UIManager>();
			// The amount of currency 2 is kept to show that the unpaid purchase grants nothing.
			long lHardCurrency = GameStart.Get<CashModel>().GetAmount(2);
			// The offer icon is found by its element name among all special offer icons, and only
			// once it is initialized.
			GameStart.RunUntil(() => Object.FindObjectsOfType<SpecialOfferIcon>().Any(i => i.name == UiElementNames.PRIME_DAY_SPECIAL_OFFER_ICON_10000.name && i.IsInitialized));
			Taps.Click(UiElementNames.PRIME_DAY_SPECIAL_OFFER_ICON_10000.name);
			AViewController lDialog = lUi.GetUIView(UiElementNames.PRIME_DAY_DIALOG_10000);
			GameStart.RunUntil(() => lDialog.IsInitialized);
			Assert.Single(lDialog.GetComponentsInChildren<PrimeDayRewardContainerWidget>());

			Taps.Click("BuyButton");
			AViewController lShop = lUi.GetUIView(UiElementNames.SHOP_DIALOG);
			// Shop item widgets end their names with "|" and the item id; the wait lasts until the
			// hc1_100 package is listed.
			GameStart.RunUntil(() => lShop.IsInitialized && lShop.GetComponentsInChildren<ShopItemWidget>().Any(w => w.name.EndsWith("|hc1_100")));
			Taps.Click("buyButton");
			Assert.True(lUi.IsVisible(UiElementNames.GENERIC_POPUP));
			// The amount is unchanged.
			Assert.Equal(lHardCurrency, GameStart.Get<CashModel>().GetAmount(2));
		}

		[Fact]
		public void HomesWiredButtonsOpenTheHeroDialogTheQuestPopupAndTheLeaderboard()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			UIManager lUi = GameStart.Get<UIManager>();
			HomePanel lHome = Object.FindObjectOfType<HomePanel>();
			GameStart.RunUntil(() => lHome.IsInitialized);
			// Each button is found by its child path and opens its view synchronously, so the
			// visibility check needs no wait.
			lHome.transform.Find("questButton").GetComponent<Button>().onClick.Invoke();
			Assert.True(lUi.IsVisible(UiElementNames.INTRO_QUEST_POPUP));
			lHome.transform.Find("rankingButton").GetComponent<Button>().onClick.Invoke();
			Assert.True(lUi.IsVisible(UiElementNames.LEADERBOARD_DIALOG));
			lHome.transform.Find("HeroesButton").GetComponent<Button>().onClick.Invoke();
			Assert.True(lUi.IsVisible(UiElementNames.CHARACTER_MANAGEMENT_DIALOG));
		}

		/// <summary>
		/// A guest past the onboarding stages gets the PvP advisor at Home and then the name prompt; the
		/// name ends the default account, at the next login too, and Home's fighting pit opens the PvP ranking.
		/// </summary>
		[Fact]
		public void AGuestNamedAfterTheOnboardingStagesKeepsTheFightingPitOpenAtTheNextStart()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			// The stage-unlock cheat takes its arguments as they stand; Prefs_Save stores the
			// result so the reload keeps it.
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("cheat UnlockStagesCheat 0 0 7");
			Opencoding.CommandHandlerSystem.CommandHandlers.Execute("Prefs_Save");
			// Reload gives a new start whose injectionBinder supplies the new UIManager; the
			// earlier reference belongs to the previous start.
			UIManager lUi = GameStart.Reload().injectionBinder.GetInstance<UIManager>();
			// The null-conditional is used because the overlay doesn't exist until it is shown; a
			// null is taken as not ready yet.
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.ADVISOR_BUBBLE_OVERLAY)?.IsInitialized == true, 30);
			Taps.Click("ActionButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.PLAYER_NAME_PROMPT_POPUP)?.IsInitialized == true);
			Taps.Type("playerNameInputField", "Dagmar");
			Taps.Click("SubmitButton");
			GameStart.RunUntil(() => !lUi.IsVisible(UiElementNames.PLAYER_NAME_PROMPT_POPUP));

			// The named Home is kept so it can be told apart from the Home after the next reload.
			HomePanel lNamedHome = Object.FindObjectOfType<HomePanel>();
			lUi = GameStart.Reload().injectionBinder.GetInstance<UIManager>();
			// The pattern match only accepts a different, initialized HomePanel, so the old
			// instance cannot end the wait.
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>() is HomePanel lHome && lHome != lNamedHome && lHome.IsInitialized, 30);
			Assert.False(GameStart.Get<AccountDataModel>().AccountDataVo.IsDefaultAccount);
			Taps.Click("FightingPitButton");
			Assert.True(lUi.IsVisible(UiElementNames.PVP_RANKING_DIALOG));
		}

		/// <summary>Taps the shop item's buy button, then the confirmation popup's OK.</summary>
		private static void BuyInShop(AViewController pShop, string pItemId)
		{
			// Single needs exactly one widget whose name ends in "|" and the item id; none or two
			// make it throw.
			pShop.GetComponentsInChildren<ShopItemWidget>().Single(w => w.name.EndsWith("|" + pItemId)).transform.Find("buyButton").GetComponent<Button>().onClick.Invoke();
			AViewController lPopup = GameStart.Get<UIManager>().GetUIView(UiElementNames.SHOP_PURCHASE_CONFIRMATION_POPUP);
			GameStart.RunUntil(() => lPopup.IsInitialized);
			lPopup.GetButtonByContainerName("OkButton").onClick.Invoke();
		}

		/// <summary>
		/// Reads the TextMeshPro text at a child path of the view; a wrong path makes Find return
		/// null and the read throws.
		/// </summary>
		private static string Text(Component pView, string pPath)
		{
			return pView.transform.Find(pPath).GetComponent<TextMeshProUGUI>().text;
		}
	}
}
