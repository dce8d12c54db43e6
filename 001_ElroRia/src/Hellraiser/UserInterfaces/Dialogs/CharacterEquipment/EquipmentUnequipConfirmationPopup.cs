/*
 * Defines the data handed to the unequip confirmation popup, and the popup itself. The popup shows
 * the item's icon and a confirm button labelled with the unequip cost. Pressing confirm passes
 * control to a CostCheckFlowComponent attached to the button. When that component reports enough
 * currency, the popup passes the reported amount to the caller's confirm callback and closes.
 * Every close goes through the overridden Close, so the caller's close callback runs after
 * confirming as well.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using strange.extensions.mediation.api;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    /// <summary>
    /// Holds the item, its cost and two callbacks, all fixed at construction. Either callback may
    /// be null, and the popup checks both before calling them.
    /// </summary>
    public class EquipmentUnequipConfirmationPopupVO : IViewPropertiesVO
    {
        public EquipmentUnequipConfirmationPopupVO(EquipmentItemVO item, Currency unequipCost, Action<Currency> onConfrimCallback, Action onCloseCallback)
        {
            Item = item;
            UnequipCost = unequipCost;

            OnConfirmCallback = onConfrimCallback;
            OnCloseCallback = onCloseCallback;
        }

        public Action<Currency> OnConfirmCallback { get; private set; }
        public Action OnCloseCallback { get; private set; }
        public EquipmentItemVO Item { get; private set; }
        public Currency UnequipCost { get; private set; }
    }


    public class EquipmentUnequipConfirmationPopup : BaseConfirmationPopup<EquipmentUnequipConfirmationPopupVO>
    {
        [Inject]
        public IconFactory iconFactory { get; set; }

        private UIButton confirmButton;
        private CostCheckFlowComponent costCheckFlowComponent;

        /// <summary>
        /// Reads Properties throughout, so the VO must already be set. The header's close action
        /// uses the overridden Close and therefore also fires OnCloseCallback.
        /// </summary>
        public override void InitPopupView()
        {
            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("equipment_unequip_popup_title"), Close);

            confirmButton = GetButtonByContainerName("ConfirmButton");
            confirmButton.onClick.AddListener(OnConfirmClick);


            // The cost check lives on the confirm button's GameObject. It receives the cost, the
            // success handler, this popup's rect and the button's text component.
            costCheckFlowComponent = confirmButton.gameObject.AddComponent<CostCheckFlowComponent>();

            CostVO cost = new CostVO(Properties.UnequipCost);
            costCheckFlowComponent.Initialize(cost, OnEnoughCurrency, this.rectTransform(), 20, confirmButton.Text1TMP);

            TextMeshProUGUI buttonText = confirmButton.Text1TMP;
            buttonText.alignment = TextAlignmentOptions.Center;
            // Negative line spacing pulls the label's two lines closer together.
            buttonText.lineSpacing = -20;
            
            string inlineIconName = CurrencyHelper.GetInlineIconName(Properties.UnequipCost.Id);
            // The leading newline puts the currency icon and amount on a second line. They are
            // appended only when the amount is above zero, so a free unequip shows just the label.
            string inlineIconCodeValue = string.Format("\n<size=70><sprite name={0}></size> {1}", inlineIconName, Localize.Number(Properties.UnequipCost.Amount));

            confirmButton.text = Localize.Text("equipmentDialog_unequipButton");
            if(Properties.UnequipCost.Amount > 0)
            {
                confirmButton.text += inlineIconCodeValue;
            }

            EquipmentIconComponent icon = GetWidgetInstance<EquipmentIconComponent>();

            EquipmentItemVO item = Properties.Item;
            icon.Init(item.Stars, item.GetItemLevel, item.GetSlotType, item.CollectorsId);
        }

        /// <summary>
        /// Confirm never calls back directly; the cost check flow decides, and calls
        /// OnEnoughCurrency only when the player can pay.
        /// </summary>
        private void OnConfirmClick()
        {
            costCheckFlowComponent.TriggerPurchaseFlow();
        }

        /// <summary>
        /// Passes the amount reported by the cost check to the caller, then closes, which also runs
        /// OnCloseCallback.
        /// </summary>
        private void OnEnoughCurrency(Account.VOs.Currency expectedCurrencyAmount)
        {
            if (Properties.OnConfirmCallback != null)
            {
                Properties.OnConfirmCallback(expectedCurrencyAmount);
            }
            Close();
        }

        public override void Close()
        {
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }
            base.Close();
        }
    }
}
