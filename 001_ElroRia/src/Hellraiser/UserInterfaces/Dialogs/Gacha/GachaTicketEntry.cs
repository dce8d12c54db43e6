/*
 * Each entry is one row of a gacha ticket list. It shows an item's title, description, cost or
 * held amount, icon and a "new" badge. Awake subscribes to the shared CashModel so the amount text
 * refreshes when the ticket's currency changes, and OnDestroy removes that subscription.
 * Initialize fills the row and stores the owner's click callback. OnClick clears the badge, shows
 * the selection mark and passes the entry back, and Deselect hides the mark again.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using System;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using ElroRia.Hellraiser.Helpers.Extensions;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha
{
    public class GachaTicketEntry : UIListEntry
    {
        [SerializeField]
        TextMeshProUGUI titleText = null;
        [SerializeField]
        TextMeshProUGUI descriptionText = null;
        [SerializeField]
        TextMeshProUGUI amountText = null;

        [SerializeField]
        Transform iconAnchor = null;
       
        [SerializeField]
        GameObject markNewTicket = null;


        [SerializeField] 
        private GameObject selectionMark = null;

        /// <summary>
        /// Cached in Awake so that Initialize, OnCurrencyUpdated and OnDestroy use the same
        /// instance for subscribing, reading amounts and unsubscribing.
        /// </summary>
        CashModel cashModel;

        /// <summary>
        /// Stays null until the first Initialize, so OnCurrencyUpdated does nothing before that.
        /// </summary>
        public GachaItemVO ItemVo { get; private set; } = null;

        Action<GachaTicketEntry> onClickCallback;
        
        protected override void Awake()
        {
            base.Awake();

            cashModel = Things.Get<CashModel>();
            cashModel.OnCurrencyUpdated += OnCurrencyUpdated;
        }

        /// <summary>
        /// The badge is computed on every call, even when the item is unchanged.
        /// </summary>
        public void Initialize(GachaItemVO itemUnit, Action<GachaTicketEntry> onEntryClicked)
        {
            gameObject.SetActive(true);
            
            // The key is per cost currency, and a value of 1 marks the ticket as new; a missing
            // key reads as 0, so the ticket is not new.
            var isNewTicket = PlayerPrefs.GetInt("IsNewTicket_" + itemUnit.Cost.Id) == 1;
            // The almanac item keeps its badge until its advisor has been displayed, whatever the
            // stored flag says.
            if (itemUnit.Id == GachaItemModel.ALMANAC_GACHA_ITEM_ID && !Things.Get<AdviserManager>().IsDiplayed(EAdvisorTrigger.GachaAlmanac))
            {
                isNewTicket = true;
            }
            markNewTicket.SetActive(isNewTicket);

            // For the same item, the labels and icon are left alone, and the callback is swapped
            // only when one is already stored and differs from the new one.
            if (ItemVo != null && ItemVo.Id == itemUnit.Id)
            {
                if (onClickCallback != null && onEntryClicked != onClickCallback)
                {
                    onClickCallback = onEntryClicked;
                }
                return;
            }
            ItemVo = itemUnit;
            titleText.text = GachaItemVO.TitleText(ItemVo.Id);
            descriptionText.text = GachaItemVO.DescriptionText(ItemVo.Id);

            SetCostText();
            SetIcon();
            onClickCallback = onEntryClicked;
        }

        public void OnDestroy()
        {
            cashModel.OnCurrencyUpdated -= OnCurrencyUpdated;
        }

        /// <summary>
        /// Only changes to the currency this ticket costs refresh the text; other currencies are
        /// ignored.
        /// </summary>
        private void OnCurrencyUpdated(Currency curr)
        {
            if (ItemVo != null && ItemVo.Cost.Id == curr.Id)
            {
                SetCostText();
            }
        }

        private void SetCostText()
        {
            long currentTicketAmount = cashModel.GetAmount(ItemVo.Cost.Id);

            // Single Pullは所持数、Multi Pullは必要数を表示
            if (ItemVo.RequiredPieces > 1)
            {
                // Multi pull: a size-70 inline sprite of the cost currency followed by the
                // required amount, for example the sprite then "10".
                amountText.text = "<size=70><sprite name=" + CurrencyHelper.GetInlineIconName(ItemVo.Cost) + "></size>" + Localize.Number(ItemVo.Cost.Amount);
            }
            else
            {
                // Single pull: the localized template gets {COST} replaced by the held amount of
                // the cost currency.
                amountText.text = Localize.Text("gacha_item_cost_single", new System.Collections.Hashtable { { "{COST}", Localize.Number(currentTicketAmount) } });
            }
        }

        private void SetIcon()
        {
            // The old children are cleared first, so re-initializing with another item doesn't
            // stack icons.
            iconAnchor.DestroyAllChildren();
            var iconFactory = Things.Get<IconFactory>();
            iconFactory.CreateGatchaTicketIcon(iconAnchor, ItemVo.Id);
            
            var image = iconAnchor.GetComponentInChildren<Image>();
            if (image != null)
            {
                // The icon stops taking raycasts, so clicks reach the entry beneath it.
                image.raycastTarget = false;
            }
        }

        public void OnClick()
        {
            // The almanac advisor fires on the first click, and stays off once it has been
            // displayed.
            if (ItemVo.Id == GachaItemModel.ALMANAC_GACHA_ITEM_ID && !Things.Get<AdviserManager>().IsDiplayed(EAdvisorTrigger.GachaAlmanac))
            {
                Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.GachaAlmanac, null, null);
            }

            // Without a callback the click changes no marks.
            if (onClickCallback != null)
            {
                markNewTicket.SetActive(false);
                selectionMark.SetActive(true);
                onClickCallback(this);
            }
        }

        public void Deselect()
        {
            selectionMark.SetActive(false);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
