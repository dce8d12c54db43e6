/*
 * A button that hands cost display and the purchase flow to the CostCheckFlowComponent on the same
 * GameObject, passing it the button's value text. It also moves that text: to anchoredPosition
 * zero for static text and for the cases UpdateCost tests, otherwise back to where it was at
 * Awake.
 */
using System;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Shop.Components;
using UnityEngine;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.UserInterface.Widgets
{
    [RequireComponent(typeof(UnityEngine.UI.Button),
                      typeof(ElroRia.Hellraiser.Sound.Components.UIPlaySoundComponent),
                      typeof(CostCheckFlowComponent))]
    [DisallowMultipleComponent]
    public class UICostButton : UIButton
    {
        CostCheckFlowComponent costComponent;
        RectTransform textRectTransform;
        Vector2 initialTextPosition;
        #region Protected Methods

        protected override void Awake()
        {
            base.Awake();
            costComponent = GetComponent<CostCheckFlowComponent>();
            textRectTransform = Text2TMP.GetComponent<RectTransform>();
            // Captured once at Awake so UpdateCost can restore the text after it was moved to
            // zero.
            initialTextPosition = textRectTransform.anchoredPosition;
        }

        #endregion


        public void Initialize(CostVO cost, Action<Currency> enoughCurrencyAction, RectTransform parentView, int trackingClickSource = 0, string prefixCostText = null)
        {
            costComponent.Initialize(cost, enoughCurrencyAction, parentView, trackingClickSource, Text2TMP, prefixCostText);
        }

        public void TriggerPurchaseFlow()
        {
            costComponent.TriggerPurchaseFlow();
        }

        public void UpdateCost(CostVO cost)
        {
            // Example: energy cost 0 moves the text to zero, as does energy cost -1 with currency
            // amount 0. Energy cost -1 with amount 5, or any positive energy cost, restores the
            // Awake position.
            if(cost.AdventureModeEnergyCost == 0 || (cost.AdventureModeEnergyCost < 0 && cost.Currency.Amount == 0))
            {
                textRectTransform.anchoredPosition = Vector2.zero;
            }
            else
            {
                textRectTransform.anchoredPosition = initialTextPosition;
            }
            costComponent.UpdateCost(cost);
        }

        public void SetStaticText(string staticText, Color color)
        {
            textRectTransform.anchoredPosition = Vector2.zero;
            costComponent.SetStaticText(staticText, color);
        }
    }
}
