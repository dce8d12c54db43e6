/*
 * Asks the player to choose between swapping in a new equipment item for a cost and overwriting
 * the current one. Initialize must run first: it fills both item icons, links the OK button to a
 * cost-check flow, and gives the cancel button the overwrite action. A swap goes from the OK click
 * through the cost flow to OnSwap. An overwrite goes straight to OnReplace. Both then call Close,
 * so the caller's close callback always runs after the chosen action's callback. A back click runs
 * only the close callback.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using static Core.Localization.Localize;
using static ElroRia.Hellraiser.UserInterfaces.Common.Helper.CurrencyHelper;

// ReSharper disable InconsistentNaming

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.EquipmentReplacementDialog
{
    internal class EquipmentReplacementConfirmationPopup : AViewController<EquipmentReplacementConfirmationPopupVO>
    {
        [Inject]
        public IconFactory iconFactory { get; set; }

        /// <summary>
        /// Added to the OK button at runtime in Initialize. OnSwapClick calls it, so a click before
        /// Initialize has nothing to call.
        /// </summary>
        private CostCheckFlowComponent costCheckFlowComponent;
        private UIButton okButton;
        private UIButton cancelButton;

        public override void Initialize()
        {
            GetWidgetInstance<Common.HeaderWidget>().Initialize(Text("equipment_replace_popup_title"), OnBackClick, null, null);

            okButton = GetButtonByContainerName("OkButton");
            costCheckFlowComponent = okButton.gameObject.AddComponent<CostCheckFlowComponent>();
            var cost = new CostVO(Properties.SwapCost);
            // OnSwap is passed as the flow's completion callback, so the swap callback is reached
            // only through this flow and never from the button click itself.
            costCheckFlowComponent.Initialize(
                cost,
                OnSwap,
                this.rectTransform(), 
                19,
                okButton.Text1TMP
            );

            var txtComp = okButton.Text1TMP;
            txtComp.alignment = TextAlignmentOptions.Center;
            // The label is two lines, the action text and then the price line. The negative
            // spacing draws them closer together.
            txtComp.lineSpacing = -20;

            var sprite = GetInlineIconName(Properties.SwapCost.Id);
            // The price line starts with a newline, then the currency's inline sprite at size 70,
            // then the amount. For an amount of 50 the label becomes the swap text, a line break,
            // the icon and " 50".
            var price = $"\n<size=70><sprite name={sprite}></size> {Properties.SwapCost.Amount}";
            okButton.text = Text("equipmentDialog_swapButton");
            // The price is shown only when the amount is above zero, so a free swap shows just the
            // swap text.
            if (Properties.SwapCost.Amount > 0) 
            {
                okButton.text += price;
            }
            
            okButton.onClick.AddListener(OnSwapClick);

            cancelButton = GetButtonByContainerName("CancelButton");
            cancelButton.text = Text("equipmentDialog_overwriteButton");
            // The cancel button does not simply dismiss. It overwrites the current item, and the
            // header back button is the only way to leave without choosing.
            cancelButton.onClick.AddListener(OnReplace);

            var iconComponents = GetAllWidgetInstances<EquipmentIconComponent>();
            var currentEquip = Properties.CurrentItem;
            // Index 0 is taken as the current item and index 1 as the new one, so the view needs
            // at least two EquipmentIconComponent widgets in that order.
            iconComponents[0].Init(currentEquip.Stars, currentEquip.GetItemLevel, currentEquip.GetSlotType, currentEquip.CollectorsId);
            var newEquip = Properties.NewItem;
            iconComponents[1].Init(newEquip.Stars, newEquip.GetItemLevel, newEquip.GetSlotType, newEquip.CollectorsId);
        }

        private void OnSwapClick() => costCheckFlowComponent.TriggerPurchaseFlow();

        private void OnReplace()
        {
            // Each callback is null-checked, so the caller may leave any of them unset.
            if (Properties.OnReplaceCallback != null)
            {
                Properties.OnReplaceCallback();
            }

            Close();
        }

        /// <summary>
        /// The compensation amount comes from the cost-check flow and is passed on unchanged.
        /// </summary>
        private void OnSwap(Currency expectedHC1Compensation)
        {
            if (Properties.OnSwapCallback != null)
            {
                Properties.OnSwapCallback(expectedHC1Compensation);
            }

            Close();
        }

        protected override void OnDestroy()
        {
            okButton.onClick.RemoveAllListeners();
            cancelButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }

        /// <summary>
        /// The close callback runs before the base close, and also runs when Close is reached from
        /// OnSwap or OnReplace.
        /// </summary>
        public override void Close()
        {
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }
            
            base.Close();
        }

        /// <summary>
        /// This is the handler given to the header at initialization. It fires only the close
        /// callback, so neither replace nor swap happens.
        /// </summary>
        public override void OnBackClick()
        {
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }
            
            base.Close();
        }
    }
}
