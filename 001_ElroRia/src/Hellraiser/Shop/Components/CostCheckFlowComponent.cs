/*
 * Shows a price label for a cost, either adventure-mode energy or a currency amount, and decides
 * what happens when the player tries to pay it. Initialize stores the cost and callback, fetches
 * the shared models through Things.Get, subscribes to currency and energy updates, then renders.
 * After that, every currency or energy change re-renders through UpdateCostTextAndIcon, which
 * colors the number red when CanCoverCost fails. SetStaticText replaces the rendering with fixed
 * text until UpdateCost or Initialize clears it. TriggerPurchaseFlow runs the enough-currency
 * action directly when the balance suffices; otherwise it opens the conversion confirmation popup,
 * whose confirmation calls the same action with the expected compensation.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;

namespace ElroRia.Hellraiser.Shop.Components
{
    public class CostCheckFlowComponent : MonoBehaviour
    {
        /// <summary>
        /// Separate icon image, used only when AddInlineCurrencyIcon is false; it is hidden while
        /// the amount is zero or less and while static text is shown.
        /// </summary>
        [SerializeField]
        private Image currencyImage;

        /// <summary>
        /// When true, the icon is embedded in the text as a TextMeshPro sprite tag through the
        /// localized price template, and currencyImage is left untouched.
        /// </summary>
        public bool AddInlineCurrencyIcon;

        public TextMeshProUGUI costTxt;

        /// <summary>
        /// Color captured from the label before any static color is applied, restored on each
        /// normal render so a color from SetStaticText does not stick.
        /// </summary>
        private Color _initialCostColor;

        public bool IsInitialized => isInitialized;

        private CostVO _cost;

        // Models
        private CashModel _cashModel;

        private EnergyModel _energyModel;

        // Managers
        private UIManager _UIManager;

        // For Energy Check
        private AccountCallbacks _accountCallbacks;

        // factories
        private IconFactory _iconFactory;

        /// <summary>
        /// Called with Currency(0, 0) when the balance already covers the cost, or with the popup's
        /// expected compensation after the player confirms a conversion.
        /// </summary>
        private Action<Currency> _enoughCurrencyAction;

        private RectTransform _parentView;

        /// <summary>
        /// Passed unchanged into the conversion popup VO.
        /// </summary>
        private int _trackingClickSource;

        private bool isInitialized;

        /// <summary>
        /// Prepended to the rendered cost, and shown alone when the amount is zero or less.
        /// </summary>
        private String prefixCostText;

        //Static Values
        private String staticText;

        /// <summary>
        /// While staticText is non-null, rendering shows it in this color instead of the cost; null
        /// means normal cost rendering.
        /// </summary>
        private Color staticTextColor;

        /// <summary>
        /// Can be called again to switch cost or callback: InitReferences only fetches and
        /// subscribes references that are still null, so repeated calls add no duplicate listeners.
        /// A passed pCostText replaces the serialized label, and its current color becomes the
        /// normal color. Any earlier static text is dropped.
        /// </summary>
        public void Initialize(CostVO cost, Action<Currency> enoughCurrencyAction, RectTransform parentView, int trackingClickSource = 0, TextMeshProUGUI pCostText = null, String pPrefixCostText = null)
        {
            // Runs before rendering so the models exist and the serialized label's color is
            // captured first.
            InitReferences();

            _cost = cost;
            _enoughCurrencyAction = enoughCurrencyAction;
            _parentView = parentView;
            _trackingClickSource = trackingClickSource;
            prefixCostText = pPrefixCostText;

            if (pCostText != null)
            {
                costTxt = pCostText;
                _initialCostColor = costTxt.color;
            }
            staticText = null;

            UpdateCostTextAndIcon();

            isInitialized = true;
        }

        /// <summary>
        /// Removes only what InitReferences subscribed; the null checks cover a component destroyed
        /// before Initialize ever ran.
        /// </summary>
        protected void OnDestroy()
        {
            if (_cashModel != null)
            {
                _cashModel.OnCurrencyUpdated -= OnCurrencyUpdated;
            }

            if (_accountCallbacks != null)
            {
                _accountCallbacks.EnergyUpdatedCallback.RemoveListener(OnEnergyUpdated);
            }
        }

        /// <summary>
        /// Both update handlers ignore their argument and re-render, so the red or normal coloring
        /// follows the live balance.
        /// </summary>
        private void OnCurrencyUpdated(Currency currency)
        {
            UpdateCostTextAndIcon();
        }

        private void OnEnergyUpdated(Energy.VOs.EnergyVO vo)
        {
            UpdateCostTextAndIcon();
        }

        /// <summary>
        /// Static text short-circuits everything: the label is shown in the static color and the
        /// icon is hidden.
        /// </summary>
        private void UpdateCostTextAndIcon()
        {
            if (staticText != null)
            {
                if (costTxt != null)
                {
                    costTxt.text = staticText;
                    costTxt.color = staticTextColor;

                    costTxt.gameObject.SetActive(true);
                }

                if (currencyImage != null)
                {
                    currencyImage.gameObject.SetActive(false);
                }

                return;
            }

            ///  Cost Txt
            ///
            string costIconName;
            long amount;
            int iconSize;

            // A negative AdventureModeEnergyCost marks a currency cost; zero or more makes it an
            // energy cost, even at zero. E.g. AdventureModeEnergyCost 5 shows 5 with the energy
            // icon at size 145; -1 with Currency Id 2 and Amount 300 shows 300 with icon size 130.
            if (_cost.AdventureModeEnergyCost >= 0)
            {
                costIconName = CurrencyHelper.GetEnergyInlineIconId(Hellraiser.Net.Generated.EnergyType.ADVENTURE_MODE);
                amount = _cost.AdventureModeEnergyCost;
                iconSize = 145;
            }
            else
            {
                costIconName = CurrencyHelper.GetInlineIconName(_cost.Currency);
                amount = _cost.Currency.Amount;
                iconSize = _cost.Currency.Id == 2 ? 130 : 145;
            }

            if (costTxt != null)
            {
                costTxt.gameObject.SetActive(true);
                // Reset on each render so a color left by earlier static text does not persist.
                costTxt.color = _initialCostColor;

                string prefix = string.Empty;
                // Add Prefix e.g. "Or: " for shop items
                if (prefixCostText != null)
                {
                    prefix = prefixCostText;
                }

                // A free cost shows only the prefix, which may be empty, and recenters the label
                // by zeroing its anchored position.
                if (amount <= 0)
                {
                    costTxt.text = prefix;
                    costTxt.gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                }
                else if (AddInlineCurrencyIcon)
                {
                    // The localized template "shopItem_price_field" is filled by replacing {ICN}
                    // with a sized sprite tag and {COST} with the formatted amount, which may be
                    // red.
                    costTxt.text = prefix + global::Core.Localization.Localize.Text("shopItem_price_field", new Hashtable()
                        {
                            // add tmp icon tag
                            {"{ICN}", "<size="+iconSize+"><sprite name=" + costIconName + "></size>" },
                            // add cost
                            {"{COST}", GetCostString(amount)}
                        });
                }
                else
                {
                    costTxt.text = prefix + GetCostString(amount);
                }
            }

            ///  Currency Icon
            if (currencyImage != null && !AddInlineCurrencyIcon)
            {
                // The icon is visible only for positive amounts.
                currencyImage.gameObject.SetActive(amount > 0);

                if (_cost.AdventureModeEnergyCost >= 0)
                {
                    currencyImage.sprite = _iconFactory.GetAdventurModeEnergySprite();
                }
                else
                {
                    currencyImage.sprite = _cost.Currency.GetIconSprite();
                }
            }
        }

        /// <summary>
        /// Formats the amount with no decimals in the current locale, and wraps it in a rich-text
        /// red color tag when CanCoverCost reports the balance is short.
        /// </summary>
        private string GetCostString(long inlineCost)
        {
            string costString = global::Core.Localization.Localize.Number(inlineCost, numberOfDecimals: 0);

            if (CanCoverCost())
            {
                return costString;
            }
            else
            {
                return "<color=red>" + costString + "</color>";
            }
        }

        /// <summary>
        /// Each reference is fetched once, and the subscriptions are made together with that first
        /// fetch, so they match the removals in OnDestroy.
        /// </summary>
        private void InitReferences()
        {
            if (_cashModel == null)
            {
                _cashModel = Things.Get<CashModel>();
                _cashModel.OnCurrencyUpdated += OnCurrencyUpdated;
            }

            if (_UIManager == null)
            {
                _UIManager = Things.Get<UIManager>();
            }

            if (_energyModel == null)
            {
                _energyModel = Things.Get<EnergyModel>();
            }

            if (_accountCallbacks == null)
            {
                _accountCallbacks = Things.Get<AccountCallbacks>();
                _accountCallbacks.EnergyUpdatedCallback.AddListener(OnEnergyUpdated);
            }

            if (_iconFactory == null)
            {
                _iconFactory = Things.Get<IconFactory>();
            }


            // Only the first Initialize captures the serialized label's color; later calls keep it
            // unless a pCostText is passed.
            if (!isInitialized && costTxt != null)
            {
                _initialCostColor = costTxt.color;
            }
        }

        /// <summary>
        /// For energy costs, the current adventure-mode energy is compared with the cost, and an
        /// equal amount counts as enough. For currency costs the cash model decides; with no cash
        /// model, a currency cost counts as not covered.
        /// </summary>
        private bool CanCoverCost()
        {
            // Energy
            if (_cost.AdventureModeEnergyCost >= 0)
            {
                if (_energyModel.AdventureModeEnergyVo.Amount >= _cost.AdventureModeEnergyCost)
                {
                    return true;
                }
            }
            else if (_cashModel != null && _cashModel.HasEnough(_cost.Currency))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Swaps the cost and clears static text so the new cost is rendered at once.
        /// </summary>
        public void UpdateCost(CostVO cost)
        {
            _cost = cost;
            staticText = null;
            UpdateCostTextAndIcon();
        }

        /// <summary>
        /// Overrides the label until UpdateCost or Initialize sets staticText back to null.
        /// </summary>
        public void SetStaticText(String text, Color color)
        {
           staticText = text;
           staticTextColor = color;
           UpdateCostTextAndIcon();
        }

        /// <summary>
        /// Energy costs and, when the cash model exists, currency costs take the same route: pay
        /// directly if covered, otherwise open the conversion popup. The error branch is reached
        /// only without an energy cost and without a fetched cash model, that is, before
        /// Initialize.
        /// </summary>
        public void TriggerPurchaseFlow()
        {
            if (_cost != null && _cost.AdventureModeEnergyCost >= 0)
            {
                if (CanCoverCost())
                {
                    // Passes a zero Currency, whereas the popup route passes the popup's expected
                    // compensation.
                    _enoughCurrencyAction(new Currency(0, 0));
                }
                else
                {
                    _UIManager.Show(UserInterfaces.Common.Enums.Generated.UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP,
                        new CurrencyConversionConfirmationPopupVO(_cost, _trackingClickSource, OnSpendHCConfirmed), _parentView);
                }
            }
            else if (_cashModel != null)
            {
                if (CanCoverCost())
                {
                    _enoughCurrencyAction(new Currency(0, 0));
                }
                else
                {
                    _UIManager.Show(UserInterfaces.Common.Enums.Generated.UiElementNames.CURRENCY_CONVERSION_CONFIRMATION_POPUP,
                        new CurrencyConversionConfirmationPopupVO(_cost, _trackingClickSource, OnSpendHCConfirmed), _parentView);
                }
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.INTERFACE, "[CostCheckComponent] Not Initialized. Unable to run purchase flow");
            }
        }

        /// <summary>
        /// Forwards the compensation confirmed in the popup to the same action the covered path
        /// uses.
        /// </summary>
        private void OnSpendHCConfirmed(Currency expectedCompensation)
        {
            _enoughCurrencyAction(expectedCompensation);
        }
    }
}
