/*
 * Handles a cost the player cannot cover, either by offering to convert the missing amount from
 * another currency or by sending the player to the shop or the alliance leaderboard. UpdateState
 * works out the missing amount, asks CashModel for the conversion, sets the texts and picks which
 * action the confirm button runs. It reruns on Initialize, on OnEnable, on every energy update and
 * on currency updates while the popup is active and enabled, and closes the popup once nothing is
 * missing. The button handlers and that self-close all end in Close, which removes both
 * subscriptions made in Initialize.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.UserInterface.Widgets;

using UnityEngine;
using UnityEngine.Events;

using UnityEngine.UI;
using Object = UnityEngine.Object;
using Hashtable = System.Collections.Hashtable;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using System;
using TMPro;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CurrencyConversionConfirmation
{
    public class CurrencyConversionConfirmationPopup : BaseErrorPopup<UserInterfaces.Dialogs.ErrorDialog.CurrencyConversionConfirmationPopupVO>
    {
        [SerializeField] private Text descriptionField = null;
        private UIButton confirmButton = null;
        [SerializeField] Transform contentPanel;

        //Currency conversion vo; set in UpdateState depending on the missing cost.
        private Currency HC1conversion = null;
        /// <summary>
        /// The amount still missing from the requested cost; most texts show it through the
        /// {AMOUNT} placeholder.
        /// </summary>
        private int neededDifference;
        /// <summary>
        /// Chosen by UpdateState and run by OnOkButtonClicked; it is set to the shop, leaderboard
        /// or confirm-purchase handler.
        /// </summary>
        private Action okButtonAction;

        #region Injects
        [Inject] public CashModel CashModel { get; set; }
        [Inject] public EnergyModel EnergyModel { get; set; }
        [Inject] public GeneralCallbacks GeneralCallbacks { get; set; }
        [Inject] public AccountCallbacks AccountCallbacks { get; set; }
        #endregion

        public override void Initialize()
        {
            // view properties are set before Inject, so we can't use them in the Inject seciton.
            base.Initialize();

            confirmButton = GetButtonByContainerName("ConfirmButton");
            GetWidgetInstance<HeaderWidget>().Initialize(string.Empty, OnCancelButtonClicked);
            confirmButton.onClick.AddListener(OnOkButtonClicked);
            

            // These subscriptions are removed only in Close.
            CashModel.OnCurrencyUpdated += OnCurrencyUpdated;

            AccountCallbacks.EnergyUpdatedCallback.AddListener(UpdateEnergy);

            isInitialized = true;
            // isInitialized is set before the first UpdateState because UpdateState returns early
            // until it is true.
            UpdateState();
        }

        private void UpdateEnergy(EnergyVO vo)
        {
            UpdateState();
        }

        /// <summary>
        /// Refreshes the state each time the popup is enabled; a call before Initialize stops at
        /// the guard in UpdateState.
        /// </summary>
        public void OnEnable()
        {
            UpdateState();
        }

        private void UpdateState()
        {
            if(!isInitialized)
            {
                return;
            }

            //The description arguments for the popup
            Hashtable descriptionArguments;
            string missingCurrencyTitle;
            string baseDescription;
            string buyWithEmeraldsDescription;
            Hashtable sameGoldCurrencyExchangeDescription;

            string famCurrencyTitle;
            string famCurrencyDescription;
            string buyWithFiregemsDescription;
            // The energy cost is checked first, so a cost with a positive energy cost is handled
            // only as missing energy, whatever its currency.
            if(Properties.Cost.AdventureModeEnergyCost > 0)
            {
                // Example: an energy cost of 10 with 4 on hand leaves 6 missing, which goes to the
                // conversion and is shown as {AMOUNT}; with 10 or more on hand the cost is covered
                // and the popup closes.
                neededDifference = Properties.Cost.AdventureModeEnergyCost - EnergyModel.AdventureModeEnergyVo.Amount;
                if(neededDifference <= 0)
                {
                    Close();
                    return;
                }

                // Energy uses the single-argument conversion overload; the currency branch below
                // also passes the currency id.
                HC1conversion = CashModel.GetCurrencyConversion(neededDifference);

                //default values for energy.
                descriptionArguments = new Hashtable { { "{AMOUNT}", Localize.Number(neededDifference) } };
                GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text("missing_potion_title"));

                // If the conversion currency is short as well, the confirm button leads to the
                // shop instead of the purchase.
                if(CashModel.HasEnough(HC1conversion.Id, HC1conversion.Amount))
                {
                    //Standard Text
                    descriptionField.text = Localize.Text("missing_potion_description", descriptionArguments);
                    SetCostOnButton(HC1conversion);
                    okButtonAction = OnOkButtonConfirmPurchase;
                }
                else
                {
                    //Fails if it does not have enough emers
                    descriptionField.text = Localize.Text("missing_potion_emeralds_description");
                    confirmButton.text = Localize.Text("insufficientFundsDialog_button_continueToShop");
                    okButtonAction = OnOkButtonGoToShop;
                }
            }
            else if(Properties.Cost.Currency.Id != 0)
            {
                // A currency id of 0 skips this whole branch, leaving the texts and okButtonAction
                // as they were. Otherwise the owned amount is subtracted from the cost and cast to
                // int; for example a cost of 500 with 320 owned leaves 180 missing.
                neededDifference = (int)(Properties.Cost.Currency.Amount - CashModel.GetAmount(Properties.Cost.Currency.Id));
                if(neededDifference <= 0)
                {
                    Close();
                    return;
                }

                HC1conversion = CashModel.GetCurrencyConversion(Properties.Cost.Currency.Id, neededDifference);

                //default values for gold.
                if(Properties.Cost.Currency.Id == 1 || Properties.Cost.Currency.Id == 22)
                {
                    // Ids 1 and 22 share this branch; 22 only swaps in the identify-scroll text
                    // keys before the shared logic runs.
                    missingCurrencyTitle = "missing_gold_title";
                    baseDescription = "missing_gold_description";
                    buyWithEmeraldsDescription = "missing_gold_emeralds_description";

                    if (Properties.Cost.Currency.Id == 22)
                    {
                         missingCurrencyTitle = "missing_identify_scrolls_title";
                        baseDescription = "missing_identify_scrolls_description";
                        buyWithEmeraldsDescription = "missing_identify_scrolls_emeralds_description";
                    }
                   GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text(missingCurrencyTitle));

                    if (CashModel.HasEnough(HC1conversion.Id, HC1conversion.Amount))
                    {
                        //Standard Text
                        sameGoldCurrencyExchangeDescription = new Hashtable { { "{AMOUNT}", Localize.Number(neededDifference) } };
                        descriptionField.text = Localize.Text(baseDescription, sameGoldCurrencyExchangeDescription);
                        SetCostOnButton(HC1conversion);
                        okButtonAction = OnOkButtonConfirmPurchase;
                    }
                    else
                    {
                        //Error if no emeralds
                        descriptionField.text = Localize.Text(buyWithEmeraldsDescription);
                        confirmButton.text = Localize.Text("insufficientFundsDialog_button_continueToShop");
                        okButtonAction = OnOkButtonGoToShop;
                    }
                }
                //Scenario: Gems for gems - regular
                else if(Properties.Cost.Currency.Id == 2)
                {
                    //when buying gems, conversion should never happen.
                    HC1conversion = null;
                    // The conversion was cleared just above, so a purchase from this branch passes
                    // null to OnOkAction; the confirm button defaults to the shop.
                    okButtonAction = OnOkButtonGoToShop;

                    // With enough of id 2 the purchase is confirmed at once and the popup closes
                    // without the player pressing confirm.
                    if (CashModel.HasEnough(2, Properties.Cost.Currency.Amount))
                    {
                        //If we have enough gems for this exchange, confirm purchase
                        OnOkButtonConfirmPurchase();
                    }
                    else
                    {
                        //Otherwise, go to the shop.
                        GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text("missing_emeralds_title"));
                        descriptionField.text = Localize.Text("missing_emeralds_description");

                        confirmButton.text = Localize.Text("insufficientFundsDialog_button_continueToShop");
                    }
                }
                //Scenario:  Omens - from Prestige
                else if(Properties.Cost.Currency.Id == 21)
                {
                    // Id 21 is never converted; the button opens the alliance tab of the
                    // leaderboard instead.
                    HC1conversion = null;
                    okButtonAction = OnOkButtonGoToAllianceLeaderboard;
                    GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text("missing_omens_title"));
                    descriptionField.text = Localize.Text("missing_omens_description");
                    confirmButton.text = Localize.Text("missing_omens_button_label");
                }
                //Scenario: Family Currency Exchange

                else if(CashModel.IsFamilyCurrency(Properties.Cost.Currency.Id))
                {
                    // Family currencies use the conversion computed above; when it is not
                    // affordable, the text shows the conversion amount rather than the missing
                    // amount.
                    famCurrencyTitle = "missing_fc_title";
                    famCurrencyDescription = "missing_fc_description";
                    buyWithFiregemsDescription = "missing_firegems_description";

                    GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text(famCurrencyTitle));
                    if (CashModel.HasEnough(HC1conversion.Id, HC1conversion.Amount))
                    {
                        //Standard Text
                        descriptionArguments = new Hashtable { { "{AMOUNT}", Localize.Number(neededDifference) } };
                        descriptionField.text = Localize.Text(famCurrencyDescription, descriptionArguments);
                        SetCostOnButton(HC1conversion);
                        okButtonAction = OnOkButtonConfirmPurchase;
                    }
                    else
                    {
                        //Error if no emeralds
                        descriptionArguments = new Hashtable { { "{AMOUNT}", Localize.Number(HC1conversion.Amount) } };
                        descriptionField.text = Localize.Text(buyWithFiregemsDescription, descriptionArguments);
                        confirmButton.text = Localize.Text("insufficientFundsDialog_button_continueToShop");
                        okButtonAction = OnOkButtonGoToShop;
                    }
                }
            }
        }

        private bool CanCoverCost()
        {
            if (Properties.Cost.AdventureModeEnergyCost >= 0)
            {
                if (EnergyModel.AdventureModeEnergyVo.Amount >= Properties.Cost.AdventureModeEnergyCost)
                    return true;
            }
            else if (CashModel != null)
            {
                if (CashModel.HasEnough(Properties.Cost.Currency)) return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the conversion cost on the confirm button.
        /// </summary>
        private void SetCostOnButton(Currency neededDifference)
        {
            // The inline sprite name of the conversion currency is wrapped in a size tag and
            // placed, together with the formatted amount, into the price text.
            string iconName = CurrencyHelper.GetInlineIconName(neededDifference.Id);
            confirmButton.text = Localize.Text("shopItem_price_field", new Hashtable{ { "{ICN}", "<size=100><sprite name=" + iconName + "></size>" },
                                                                                      { "{COST}", Localize.Number(neededDifference.Amount)} });
        }

        /// <summary>
        /// Callback from cash model to update dialog data.
        /// </summary>
        /// <param name="currency"></param>
        private void OnCurrencyUpdated(Currency currency)
        {
            // Updates that arrive while the popup is inactive are ignored; OnEnable recomputes the
            // state when it is shown again.
            if(isActiveAndEnabled)
            {
                UpdateState();
            } 
        }

        public void OnOkButtonGoToShop()
        {
            //prevent a lot of dialog exits, the caller dialog is already gone.
            if(!UiManager.IsVisible(UiElementNames.SHOP_DIALOG))
            {
                // When the shop is not open, this popup closes first and the shop opens with the
                // caller's tracking source; when it is already open, the shop gets a category
                // change request with -1 and this popup just closes.
                Close();
                UiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(Properties.TrackingSource));
            }
            else
            {
                GeneralCallbacks.ShopRequestCategoryChange.Dispatch(-1);
                Close();
            }
        }

        public void OnOkButtonGoToAllianceLeaderboard()
        {
            UiManager.Show(UiElementNames.LEADERBOARD_DIALOG, new LeaderboardDialogVO(ELeadboardTab.Alliance));
            Close();
        }

        public void OnOkButtonConfirmPurchase()
        {
            // Hands the conversion to the caller, which is null from the id 2 and id 21 branches,
            // then closes; a null OnOkAction is skipped.
            Properties.OnOkAction?.Invoke(HC1conversion);
            Close();
        }

        public override void Close()
        {
            // Removing both subscriptions stops later currency and energy events from calling
            // UpdateState on a closed popup.
            CashModel.OnCurrencyUpdated -= OnCurrencyUpdated;
            AccountCallbacks.EnergyUpdatedCallback.RemoveListener(UpdateEnergy);
            base.Close();
        }

        public void OnOkButtonClicked()
        {
            // Runs whichever handler the latest UpdateState chose.
            okButtonAction.Invoke();
        }

        public void OnCancelButtonClicked()
        {
            Properties.OnCancelAction?.Invoke();
            Close();
        }

        /// <summary>
        /// Back behaves exactly like the header's cancel: the caller's cancel action runs, then the
        /// popup closes.
        /// </summary>
        public override void OnBackClick()
        {
            OnCancelButtonClicked();
        }

        public override Transform GetContentPanel()
        {
            return contentPanel;
        }
    }

}
