/*
 * Shows the live amount and icon of one currency from a CashModel and opens the shop when clicked.
 * Initialize must run first: it resolves the IconFactory, draws the current value and subscribes
 * to OnCurrencyUpdated. A currency type of 0 hides the parent instead. OnDestroy removes the
 * subscription.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.RockyCore.UserInterface.Components;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class CurrencyWidget : BaseResourceWidget
    {
        [SerializeField]
        private Text _txtCurrency;

        [SerializeField]
        private TextMeshProUGUI _txtCurrencyTMP;

        [SerializeField]
        private Image _icon;

        private int _currencyType;

        private CashModel _cashModel;

        private IconFactory _iconFactory;

        /// <summary>
        /// With type 0 the method returns before subscribing, so the widget never updates, and the
        /// unsubscribe in OnDestroy is harmless.
        /// </summary>
        public void Initialize(CashModel pCashModel, UIManager pUIManager, int pCurrencyType = 0)
        {
            _cashModel = pCashModel;
            _uiManager = pUIManager;
            _iconFactory = Things.Get<IconFactory>();
            _currencyType = pCurrencyType;
            if (_currencyType == 0)
            {
                SetParentActive(false);
                return;
            }
            UpdateCurrencyType(_currencyType);
            _cashModel.OnCurrencyUpdated += UpdateValues;
        }

        protected void OnDestroy()
        {
            if (_cashModel != null)
            {
                _cashModel.OnCurrencyUpdated -= UpdateValues;
            }
        }

        /// <summary>
        /// The model raises this event for every currency, so amounts for other ids are ignored.
        /// </summary>
        private void UpdateValues(Currency currency)
        {
            if (currency.Id == _currencyType)
            {
                UpdateValues(currency.Amount);
            }
        }

        /// <summary>
        /// Writes to whichever of the legacy Text and TextMeshPro fields is assigned, or to both.
        /// </summary>
        private void UpdateValues(long amount)
        {
            string text = global::Core.Localization.Localize.Number(amount);
            if (_txtCurrency != null)
            {
                _txtCurrency.text = text;
            }
            if (_txtCurrencyTMP != null)
            {
                _txtCurrencyTMP.text = text;
            }
        }

        /// <summary>
        /// Can switch the shown currency at runtime, and redraws the icon and amount straight away.
        /// It depends on the model and factory that Initialize stored.
        /// </summary>
        public void UpdateCurrencyType(int currencyid)
        {
            _currencyType = currencyid;
            _icon.sprite = _iconFactory.GetCurrencySprite(_currencyType);
            UpdateValues(_cashModel.GetAmount(_currencyType));
        }

        /// <summary>
        /// Maps the currency id to the shop argument: 2 gives -1, 1 gives 3, and any other id gives
        /// 1.
        /// </summary>
        public void OnClick()
        {
            switch (_currencyType)
            {
                case 2:
                    OnShopOpenClick(-1);
                    break;
                case 1:
                    OnShopOpenClick(3);
                    break;
                default:
                    OnShopOpenClick(1);
                    break;
            }
        }
    }
}
