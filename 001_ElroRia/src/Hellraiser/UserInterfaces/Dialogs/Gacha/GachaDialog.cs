/*
 * Lists the gacha tickets the player may use, lets them pick one and redeems it through a cost
 * check and a signal. Initialize clears the new-ticket preference, wires the summon button,
 * subscribes UpdateList to item-model and currency changes, builds the list and then selects the
 * first entry. Picking an entry stores it in _selectedEntry and selectedItem and sets up
 * costCheckFlow, whose confirmation calls RedeemSelectedItem. That method listens for one success
 * or fail callback and removes both listeners when either arrives. On success the result dialog
 * opens.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Gacha.Commands;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using System;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.Hellraiser.Helpers.Extensions;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha
{
	public class GachaDialog : AViewController
	{
		[Inject]
		public RequestRedeemGachaTicketPreServerSignal RequestRedeemGachaTicketPreServer { get; set; }
		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
		[Inject]
		public IconFactory IconFactory { get; set; }
		[Inject]
		public CashModel CashModel { get; set; }
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }
		[Inject]
		public ActiveQuestManager QuestManager { get; set; }
		[SerializeField]
		private Transform ticketUnitInventoryView;
		[SerializeField]
		private GameObject ticketEntryPrefab;
		[SerializeField]
		private Transform selectedCardAnchor;
		private UIButton summonButton;
		[SerializeField]
		private CostCheckFlowComponent costCheckFlow;
		private GachaItemModel itemModel;
		private GachaItemVO selectedItem;
		private List<GachaTicketEntry> listEntries = new List<GachaTicketEntry>();
		private GachaTicketEntry _selectedEntry;
		private IAccountPreferenceModel preferenceModel;
		/// <summary>
		/// UpdateList must run before SelectFirstTicket, which clicks listEntries[0]; both
		/// subscriptions made here are removed in OnDestroy.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			preferenceModel = Things.Get<IAccountPreferenceModel>();
			preferenceModel.SetBool(EPreferenceKey.IsNewGachaTicketAvailable, false);
			summonButton = GetButtonByContainerName("SummonButton");
			summonButton.text = global::Core.Localization.Localize.Text("gacha_management_button_summon");
			// Stays disabled until SetSelectedTicketIcon runs with a non-null selectedItem.
			summonButton.interactable = false;
			summonButton.onClick.AddListener(OnSummonClicked);
			itemModel = Things.Get<GachaItemModel>();
			itemModel.OnAllUpdated += UpdateList;
			CashModel.OnCurrencyUpdated += OnCurrencyUpdated;
			UpdateList();
			Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.Gacha, null, null);
			TrackReady();
			SelectFirstTicket();
		}

		/// <summary>
		/// Does nothing when no ticket is visible; otherwise it goes through the first entry's own
		/// click handling, so selection works the same as a player tap.
		/// </summary>
		private void SelectFirstTicket()
		{
			if (listEntries.Count > 0)
			{
				listEntries[0].OnClick();
			}
		}

		protected override void OnDestroy()
		{
			itemModel.OnAllUpdated -= UpdateList;
			CashModel.OnCurrencyUpdated -= OnCurrencyUpdated;
			base.OnDestroy();
		}

		private void OnEnable()
		{
			Things.Get<TrackingManager>().StartPerformanceTracking("GACHA_DIALOG");
		}

		private void OnDisable()
		{
			Things.Get<TrackingManager>().StopPerformanceTracking("GACHA_DIALOG");
		}

		/// <summary>
		/// The list is rebuilt first. The selection is cleared only when the changed currency is
		/// the selected ticket's cost and that ticket is now hidden, for example a ticket that is
		/// not always visible whose balance dropped below RequiredPieces after a summon.
		/// </summary>
		private void OnCurrencyUpdated(Currency curr)
		{
			UpdateList();
			if (selectedItem != null && curr.Id == selectedItem.Cost.Id && DontShowInList(selectedItem))
			{
				selectedItem = null;
				SetSelectedTicketIcon();
				if (_selectedEntry != null)
				{
					_selectedEntry.Deselect();
					_selectedEntry = null;
				}
			}
		}

		/// <summary>
		/// Entries are pooled by position: the nth visible ticket reuses listEntries[n], new
		/// entries are made only when the pool runs short, and leftovers are hidden, never
		/// destroyed. With 5 pooled entries and 3 visible tickets, entries 0–2 are reinitialized
		/// and 3–4 are hidden.
		/// </summary>
		private void UpdateList()
		{
			GachaItemVO[] ticketUnits = itemModel.AllTicketUnits;
			Array.Sort(ticketUnits);
			int visibleCount = 0;
			for (int i = 0; i < ticketUnits.Length; i++)
			{
				GachaItemVO item = ticketUnits[i];
				if (DontShowInList(item))
				{
					continue;
				}
				if (visibleCount < listEntries.Count)
				{
					GachaTicketEntry entry = listEntries[visibleCount];
					entry.Initialize(item, OnEntryClicked);
				}
				else
				{
					GameObject entryObject = UnityEngine.Object.Instantiate(ticketEntryPrefab);
					// Passing false keeps the prefab's local layout values under the inventory
					// container instead of preserving its world position.
					entryObject.transform.SetParent(ticketUnitInventoryView, false);
					GachaTicketEntry newEntry = entryObject.GetComponent<GachaTicketEntry>();
					newEntry.Initialize(item, OnEntryClicked);
					listEntries.Add(newEntry);
				}
				visibleCount++;
			}
			for (; visibleCount < listEntries.Count; visibleCount++)
			{
				GachaTicketEntry unusedEntry = listEntries[visibleCount];
				unusedEntry.Hide();
			}
		}

		/// <summary>
		/// During the gacha tutorial on a default account, only tickets paid in gacha currency are
		/// shown, and the almanac check is skipped. Otherwise the almanac ticket is hidden while
		/// its quest trigger is active. In every case a ticket the player can't afford is hidden
		/// unless IsAlwaysVisible is set.
		/// </summary>
		private bool DontShowInList(GachaItemVO item)
		{
			bool hide = false;
			if (!preferenceModel.GetBool(EPreferenceKey.IsGachaTutorialDone) && AccountDataModel.AccountDataVo.IsDefaultAccount)
			{
				hide = !CashModel.IsGachaCurrency(item.Cost.Id);
			}
			else if (item.Id == GachaItemModel.ALMANAC_GACHA_ITEM_ID && QuestManager.IsTriggerActive("trigger.hidealliance"))
			{
				hide = true;
			}
			return hide || (!item.IsAlwaysVisible && !CashModel.HasEnough(item.Cost.Id, item.RequiredPieces));
		}

		/// <summary>
		/// The previous entry is deselected even when the same entry is clicked again.
		/// </summary>
		private void OnEntryClicked(GachaTicketEntry cmp)
		{
			if (_selectedEntry != null)
			{
				_selectedEntry.Deselect();
			}
			_selectedEntry = cmp;
			selectedItem = cmp.ItemVo;
			SetSelectedTicketIcon();
		}

		/// <summary>
		/// Clearing the anchor first keeps only one ticket icon shown. With a selection, the ticket
		/// currency is marked, summon is enabled and costCheckFlow is re-initialized with
		/// RedeemSelectedItem as its confirm callback.
		/// </summary>
		private void SetSelectedTicketIcon()
		{
			selectedCardAnchor.DestroyAllChildren();
			if (selectedItem != null)
			{
				CashModel.MarkGachaTicket(selectedItem.Cost.Id);
				summonButton.interactable = true;
				IconFactory.CreateGatchaTicketIcon(selectedCardAnchor, selectedItem.Id);
				costCheckFlow.Initialize(new CostVO(selectedItem.Cost), RedeemSelectedItem, this.rectTransform(), 5);
			}
			else
			{
				summonButton.interactable = false;
			}
		}

		/// <summary>
		/// Only starts the cost check; redemption happens when the flow calls RedeemSelectedItem.
		/// </summary>
		private void OnSummonClicked()
		{
			costCheckFlow.TriggerPurchaseFlow();
		}

		/// <summary>
		/// The listeners are added before the dispatch so a reply is not missed. The redeemed item
		/// is whatever selectedItem holds when the flow confirms.
		/// </summary>
		private void RedeemSelectedItem(Currency expectedHC1amount)
		{
			CharacterManagementCallbacks.GachaSuccessCallback.AddListener(GachaSuccessCallback);
			CharacterManagementCallbacks.GachaFailCallback.AddListener(GachaFailCallback);
			RequestRedeemGachaTicketPreServer.Dispatch(new RedeemGachaTicketVO(selectedItem.Id, expectedHC1amount));
		}

		private void GachaSuccessCallback(ActorDataModel hero, int itemId)
		{
			CharacterManagementCallbacks.GachaSuccessCallback.RemoveListener(GachaSuccessCallback);
			CharacterManagementCallbacks.GachaFailCallback.RemoveListener(GachaFailCallback);
			ShowToPlayer(hero, itemId);
		}

		/// <summary>
		/// Removes both listeners, as the success path does, then shows an error popup built from
		/// the server error code.
		/// </summary>
		private void GachaFailCallback(int pErrorCode)
		{
			CharacterManagementCallbacks.GachaSuccessCallback.RemoveListener(GachaSuccessCallback);
			CharacterManagementCallbacks.GachaFailCallback.RemoveListener(GachaFailCallback);
			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pErrorCode));
		}

		/// <summary>
		/// After the tutorial, this dialog is hidden while the result shows and reactivated when
		/// the result closes. During the tutorial, closing the result also closes this dialog.
		/// </summary>
		private void ShowToPlayer(ActorDataModel hero, int itemId)
		{
			if (preferenceModel.GetBool(EPreferenceKey.IsGachaTutorialDone))
			{
				UiManager.SetTopViewActive(false, UiElementNames.GACHA_DIALOG);
				UiManager.Show(UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(hero, false, Rating.ESummonDialog.Gacha, delegate
				{
					UiManager.SetTopViewActive(true, UiElementNames.GACHA_DIALOG);
				}, 1, itemId, 0));
			}
			else
			{
				UiManager.Show(UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(hero, false, Rating.ESummonDialog.Gacha, Close, 1, itemId, 0));
			}
		}

		/// <summary>
		/// The visibility check keeps a second shop dialog from stacking on an open one.
		/// </summary>
		public void OnShopOpenClick(int shopCategory)
		{
			if (!UiManager.IsVisible(UiElementNames.SHOP_DIALOG))
			{
				UiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(5, shopCategory));
			}
		}
	}
}
