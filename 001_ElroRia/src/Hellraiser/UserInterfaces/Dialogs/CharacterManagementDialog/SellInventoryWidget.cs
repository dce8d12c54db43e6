/*
 * Switches a sell panel between normal and sell mode, showing one of two content roots at a time.
 * It reports mode changes and sell requests to the callbacks given to Initialize. Mode changes are
 * reported only when the mode actually flips, so repeated enter or cancel clicks do nothing. The
 * confirm button is enabled only while at least one item is selected, and a label shows the
 * inventory count.
 */
using ElroRia.UserInterface;
using ElroRia.UserInterface.Widgets;
using System;
using UnityEngine;
using Core.Localization;
using System.Collections;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class SellInventoryWidget : Widget
    {
        [SerializeField]
        private GameObject NormalModeContentRoot;

        [SerializeField]
        private GameObject SellModeContentRoot;

        [SerializeField]
        private TextMeshProUGUI InventoryCountTxt;

        private UIButton EnterSellModeButton;
        private UIButton CancelSellModeButton;
        private UIButton ConfirmSellButton;

        private Action<bool> SellModeToggleCallback;
        private Action SellRequestedCallback;

        private bool _isSellMode;

        public void Initialize(Action<bool> pSellModeToggleCallback, Action pSellRequestedCallback)
        {
            // Every Initialize starts in normal mode without calling SellModeToggleCallback.
            _isSellMode = false;

            NormalModeContentRoot.SetActive(true);
            SellModeContentRoot.SetActive(false);

            SellModeToggleCallback = pSellModeToggleCallback;
            SellRequestedCallback = pSellRequestedCallback;

            EnterSellModeButton = GetButtonByContainerName("SellToggle");
            EnterSellModeButton.onClick.AddListener(OnEnterSellModeClicked);
            EnterSellModeButton.text = string.Empty;

            CancelSellModeButton = GetButtonByContainerName("CancelSellModeButton");
            CancelSellModeButton.onClick.AddListener(OnCancelSellModeClicked);
            CancelSellModeButton.text = global::Core.Localization.Localize.Text("basic_dialog_cancel");

            ConfirmSellButton = GetButtonByContainerName("SellConfirmButton");
            // Removing before adding keeps a single confirm listener if Initialize runs again on
            // the same widget.
            ConfirmSellButton.onClick.RemoveListener(OnConfirmSellClicked);
            ConfirmSellButton.onClick.AddListener(OnConfirmSellClicked);
            ConfirmSellButton.text = global::Core.Localization.Localize.Text("equipmentDialog_sellSellectedButton");

            // With zero selected, the confirm button starts disabled.
            UpdateSelectedForSaleData(0);
        }

        private void OnEnterSellModeClicked()
        {
            if (!_isSellMode)
            {
                _isSellMode = true;
                UpdateContentToggleStates();
                SellModeToggleCallback(_isSellMode);
            }
        }

        /// <summary>
        /// Outside code can call this to leave sell mode. Like entering, it does nothing unless the
        /// mode actually changes.
        /// </summary>
        public void OnCancelSellModeClicked()
        {
            if (_isSellMode)
            {
                _isSellMode = false;
                UpdateContentToggleStates();
                SellModeToggleCallback(_isSellMode);
            }
        }

        private void OnConfirmSellClicked()
        {
            SellRequestedCallback();
        }

        private void UpdateContentToggleStates()
        {
            NormalModeContentRoot.SetActive(!_isSellMode);
            SellModeContentRoot.SetActive(_isSellMode);
        }

        public void UpdateInventoryCountText(int min, int max)
        {
            // Example: min 12 and max 50 put 12 into {X} and 50 into {Y} of the localized
            // template.
            InventoryCountTxt.text = global::Core.Localization.Localize.Text("character_list_inventory_label", new Hashtable
                {
                    {"{X}", min},
                    {"{Y}", max}
                });
        }

        /// <summary>
        /// Any positive count enables confirming, and zero or a negative count disables it.
        /// </summary>
        public void UpdateSelectedForSaleData(int amountSelected)
        {
            if (amountSelected > 0)
            {
                ConfirmSellButton.interactable = true;
            }
            else
            {
                ConfirmSellButton.interactable = false;
            }
        }
    }
}
