using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    /// <summary>
    /// Asks the player to confirm buying a shop item with in-game currency. The OK button shows the
    /// price and runs the cost check flow on it: with enough currency the purchase is confirmed at
    /// once, otherwise the flow shows the currency conversion popup first. Cancel only closes.
    /// </summary>
    public class ShopPurchaseConfirmationPopup : AViewController<ShopPurchaseConfirmationPopupVO>
    {
        private CostCheckFlowComponent costCheckFlowComponent;
        private UIButton okButton;
        private UIButton cancelButton;

        public override void Initialize()
        {
            okButton = GetButtonByContainerName("OkButton");
            // The purchase goes through the cost check flow on the OK button. OnConfirm runs only
            // when that flow calls back, never directly from the click.
            costCheckFlowComponent = okButton.gameObject.AddComponent<CostCheckFlowComponent>();
            costCheckFlowComponent.Initialize(new CostVO(Properties.Price), OnConfirm, this.rectTransform(), pCostText: okButton.Text1TMP);
            okButton.onClick.AddListener(costCheckFlowComponent.TriggerPurchaseFlow);

            cancelButton = GetButtonByContainerName("CancelButton");
            cancelButton.onClick.AddListener(Close);
        }

        /// <summary>
        /// Receives the HC1 compensation that the cost check flow reports (none when the price is
        /// covered) and hands it on with the item id and the price.
        /// </summary>
        private void OnConfirm(Currency pExpectedHC1Compensation)
        {
            Properties.OnConfirmAction(Properties.ItemId, Properties.Price, pExpectedHC1Compensation);
            Close();
        }

        protected override void OnDestroy()
        {
            okButton.onClick.RemoveAllListeners();
            cancelButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }
    }
}
