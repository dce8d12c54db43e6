/*
 * Shows a confirmation popup before an item is equipped. InitPopupView sets the localized header,
 * turns the container named ConfirmButton into the equip button and fills the icon from the item
 * in the view properties. Confirming runs the confirm callback and then closes. The header, back
 * and confirm paths all end in Close, which runs the close callback before the base close.
 */
using Core.Localization;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class EquipmentEquipConfirmationPopup : BaseConfirmationPopup<EquipmentEquipConfirmationPopupVO>
    {
        private EquipmentIconComponent equipmentItemIcon;
        private UIButton confirmButton;

        [Inject]
        public IconFactory iconFactory { get; set; }

        public override void InitPopupView()
        {
            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("equipment_equip_popup_title"), Close);

            confirmButton = GetButtonByContainerName("ConfirmButton");
            confirmButton.onClick.AddListener(OnConfirmClick);
            var buttonTextTMP = confirmButton.Text1TMP;
            buttonTextTMP.alignment = TMPro.TextAlignmentOptions.Center;
            buttonTextTMP.lineSpacing = -20;
            confirmButton.text = Localize.Text("equipmentDialog_equipButton");

            equipmentItemIcon = GetWidgetInstance<EquipmentIconComponent>();
            equipmentItemIcon.Init(Properties.Item.Stars, Properties.Item.GetItemLevel, Properties.Item.GetSlotType, Properties.Item.CollectorsId);
        }

        private void OnConfirmClick()
        {
            // The confirm callback runs before Close, so on a confirm the caller sees the confirm
            // callback first and the close callback second.
            Properties.OnConfirmCallback?.Invoke();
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
    /// Carries the item and the two callbacks. Either callback may be null, because the popup
    /// invokes both with null checks.
    /// </summary>
    public class EquipmentEquipConfirmationPopupVO : IViewPropertiesVO
    {
        public System.Action OnConfirmCallback { get; private set; }
        public System.Action OnCloseCallback { get; private set; }
        public Equipment.EquipmentItemVO Item { get; private set; }

        public EquipmentEquipConfirmationPopupVO(Equipment.EquipmentItemVO item, Action onConfirmCallback, Action onCloseCallback)
        {
            Item = item;
            OnConfirmCallback = onConfirmCallback;
            OnCloseCallback = onCloseCallback;
        }
    }
}
