/*
 * Shows a single Currency value once: its amount formatted through the localizer and the icon the
 * IconFactory returns for its id. It keeps no state and never refreshes, so Show must be called
 * again whenever the amount changes.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class CurrencyDisplayerWidget : Widget
    {
        [SerializeField]
        private TextMeshProUGUI txtAmount;

        [SerializeField]
        private Image currencyIcon;

        public void Show(Currency pCurrency)
        {
            txtAmount.text = global::Core.Localization.Localize.Number(pCurrency.Amount);
            IconFactory iconFactory = Things.Get<IconFactory>();
            Sprite currencySprite = iconFactory.GetCurrencySprite(pCurrency.Id);
            currencyIcon.sprite = currencySprite;
        }
    }
}
