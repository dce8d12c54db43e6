/*
 * Holds what the equipment replacement popup reads: the current and new items, the swap cost, and
 * three callbacks. Every setter is private, so the values are fixed once the constructor runs.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.EquipmentReplacementDialog
{
    public class EquipmentReplacementConfirmationPopupVO : IViewPropertiesVO
    {
        public Action OnReplaceCallback { get; private set; }
        public Action<Currency> OnSwapCallback { get; private set; }
        public Action OnCloseCallback { get; private set; }
        public EquipmentItemVO CurrentItem { get; private set; }
        public EquipmentItemVO NewItem { get; private set; }
        /// <summary>
        /// The popup reads Id for the inline price icon and Amount both for the price text and to
        /// decide whether to show a price at all.
        /// </summary>
        public Currency SwapCost { get; private set; }
        
        /// <summary>
        /// Only the close callback has a default, but the popup null-checks all three callbacks
        /// before invoking them.
        /// </summary>
        public EquipmentReplacementConfirmationPopupVO(EquipmentItemVO currentItem,
            EquipmentItemVO newItem,
            Currency swapCost, 
            Action onReplaceCallback,
            Action<Currency> onSwapCallBack,
            Action onCloseCallback = null)
        {
            OnReplaceCallback = onReplaceCallback;
            OnCloseCallback = onCloseCallback;
            OnSwapCallback = onSwapCallBack;
            CurrentItem = currentItem;
            NewItem = newItem;
            SwapCost = swapCost;
        }
    }
}
