/*
 * Draws one stat row as three stacked bars for base, base plus upgrade, and the full total
 * including relics, each as a share of maxValue. It also sets the localized title and total
 * number.
 */
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterStatsWithBarEntryWidget : Widget
    {
        private const int                        margin = 6;

        [SerializeField] private RectTransform totalValueRect;
        [SerializeField] private RectTransform upgradeValueRect;
        [SerializeField] private RectTransform baseValueRect;

        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private TextMeshProUGUI totalValueText;

        public void SetInfo(CharacterStatsWithBarEntryVO pInfo)
        {
            RectTransform parent = this.transform as RectTransform;
            float parentWidth = parent.rect.width - (margin * 2);

            // The three shares are cumulative, so the full-total bar is never shorter than the
            // upgrade bar and the upgrade bar is never shorter than the base bar when the values
            // are non-negative.
            float percentageBase = (float)pInfo.baseValue / pInfo.maxValue;
            float percentageUpgrade = (float)(pInfo.baseValue + pInfo.upgradeValue) / pInfo.maxValue;
            float percentageTotal = (float)(pInfo.baseValue + pInfo.upgradeValue + pInfo.relicValue) / pInfo.maxValue;

            // Width = -(1 - share) * (parent width - 12) - 12. For a 212 wide parent and a share
            // of 0.5 this gives -112, which with stretched anchors leaves a bar 100 wide.
            baseValueRect.sizeDelta = new Vector2(-(1f - (percentageBase)) * parentWidth - (margin * 2), baseValueRect.sizeDelta.y);
            upgradeValueRect.sizeDelta = new Vector2(-(1f - (percentageUpgrade)) * parentWidth - (margin * 2), upgradeValueRect.sizeDelta.y);
            totalValueRect.sizeDelta = new Vector2(-(1f - (percentageTotal)) * parentWidth - (margin * 2), totalValueRect.sizeDelta.y);

            titleText.text = global::Core.Localization.Localize.Text(pInfo.title);
            totalValueText.text = global::Core.Localization.Localize.Number(pInfo.baseValue + pInfo.upgradeValue + pInfo.relicValue);
        }
    }
}
