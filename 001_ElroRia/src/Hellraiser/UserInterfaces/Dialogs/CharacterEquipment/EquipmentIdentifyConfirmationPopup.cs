/*
 * Shows a confirmation popup for identifying an item's abilities at a currency cost. The balancing
 * model looks up the cost by the item's star count, and a cost button shows it. A click starts
 * that button's purchase flow, and once the cost check passes, OnConfirmClickCostChecked hands the
 * checked currency to the confirm callback and closes. The popup also fills an ability details
 * widget, the item icon, the prefix and name texts and a localized description. Close runs the
 * close callback before the base close, so a confirmed identify fires confirm and then close.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class EquipmentIdentifyConfirmationPopup : BaseConfirmationPopup<EquipmentIdentifyConfirmationPopupVO>
    {
        [SerializeField]
        private TextMeshProUGUI EquipmentItemPrefixTxt = default;
        [SerializeField]
        private TextMeshProUGUI EquipmentItemNameTxt = default;
        [SerializeField]
        private TextMeshProUGUI DescriptionTxt = default;

        private EquipmentIconComponent equipmentItemIcon;
        private UICostButton confirmButton;

        [Inject]
        public IconFactory iconFactory { get; set; }
        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        public override void InitPopupView()
        {
            base.InitPopupView();

            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("equipment_identify_popup_title"), Close);

            // The as cast yields null when the ConfirmButton container holds a plain UIButton, and
            // the Initialize call below then fails, so the prefab has to provide a UICostButton
            // there.
            confirmButton = GetButtonByContainerName("ConfirmButton") as UICostButton;
            Currency abilityIdentifyCost = EquipmentBalancingModel.GetAbilityIdentifyCost(Properties.Item.Stars);
            // OnConfirmClickCostChecked is handed to the button here. It is reached only through
            // TriggerPurchaseFlow, never straight from the click listener added below.
            confirmButton.Initialize(new CostVO(abilityIdentifyCost), OnConfirmClickCostChecked, this.rectTransform(), 22, Localize.Text("equipmentDialog_identifyButton") + "\n");
            confirmButton.onClick.AddListener(OnConfirmClick);

            EquipmentAbilityDetailsWidget equipmentAbilityDetailsWidget = GetWidgetInstance<EquipmentAbilityDetailsWidget>();
            equipmentAbilityDetailsWidget.Init();
            equipmentAbilityDetailsWidget.SetBaseStats(Properties.Item);
            // Base stats and ability stats both come from the same item, after Init has prepared
            // the widget.
            equipmentAbilityDetailsWidget.SetAbilityStats(Properties.Item);

            equipmentItemIcon = GetWidgetInstance<EquipmentIconComponent>();
            equipmentItemIcon.Init(Properties.Item.Stars, Properties.Item.GetItemLevel, Properties.Item.GetSlotType, Properties.Item.CollectorsId);

            EquipmentItemPrefixTxt.text = EquipmentBalancingModel.GetItemPrefix(Properties.Item);
            EquipmentItemNameTxt.text = EquipmentItemVO.GetName(Properties.Item.CollectorsId);
            DescriptionTxt.text = Localize.Text("equipment_identify_popup_description");
        }

        private void OnConfirmClick()
        {
            confirmButton.TriggerPurchaseFlow();
        }

        /// <summary>
        /// The currency amount from the cost check is forwarded unchanged to the confirm callback,
        /// and the popup then closes.
        /// </summary>
        private void OnConfirmClickCostChecked(Currency expectedHC1amount)
        {
            Properties.OnConfirmCallback?.Invoke(expectedHC1amount);
            Close();
        }

        public override void Close()
        {
            Properties.OnCloseCallback?.Invoke();
            base.Close();
        }

        public override void OnBackClick()
        {
            Close();
        }
    }

    /// <summary>
    /// Has the same shape as the equip popup's properties, except that the confirm callback
    /// receives the checked Currency.
    /// </summary>
    public class EquipmentIdentifyConfirmationPopupVO : IViewPropertiesVO
    {
        public IViewController PreviousView { get; private set; }
        public System.Action<Currency> OnConfirmCallback { get; private set; }
        public System.Action OnCloseCallback { get; private set; }
        public Equipment.EquipmentItemVO Item { get; private set; }

        public EquipmentIdentifyConfirmationPopupVO(Equipment.EquipmentItemVO item, Action<Currency> onConfirmCallback, Action onCloseCallback)
        {
            Item = item;
            OnConfirmCallback = onConfirmCallback;
            OnCloseCallback = onCloseCallback;
        }
    }
}
