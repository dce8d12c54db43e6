/*
 * Fills one attribute row with a title, a total value and an optional bonus. When the bonus is
 * hidden, the total text takes the bonus text's place.
 */
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    /// <summary>
    /// Attribute Entry Widget
    /// Widget for displaying the "in-battle" values of a hero (e.g. After Buffs have been applied).
    /// </summary>
    public class CharacterAttributeEntryWidget : Widget
    {
        /// <summary>
        /// The title, total and bonus texts are assigned in the prefab.
        /// </summary>
        [SerializeField] private TextMeshProUGUI txtAttributeTitle;
        [SerializeField] private TextMeshProUGUI txtAttributeTotalValue;
        [SerializeField] private TextMeshProUGUI txtAttributeBonusValue;

        public void Init(string pTitleTag, string pValue, string pBonus, bool pShowBonus)
        {
            txtAttributeTitle.text = pTitleTag;
            txtAttributeTotalValue.text = pValue;

            if (pShowBonus)
            {
                txtAttributeBonusValue.text = pBonus;
                txtAttributeBonusValue.gameObject.SetActive(true);
            } else
            {
                // Moves the total into the bonus slot's position before the bonus text is hidden.
                txtAttributeTotalValue.rectTransform.localPosition = txtAttributeBonusValue.rectTransform.localPosition;
                txtAttributeBonusValue.gameObject.SetActive(false);
            }
        }
    }
}
