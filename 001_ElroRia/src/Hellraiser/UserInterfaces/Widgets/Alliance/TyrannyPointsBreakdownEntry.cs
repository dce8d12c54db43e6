/*
 * Fills one breakdown row, with the label localized from a key and the point value formatted
 * through Localize.Number.
 */
using Core.Localization;

using TMPro;

using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class TyrannyPointsBreakdownEntry : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI txtPointsTitle = null;
        [SerializeField] private TextMeshProUGUI txtPointsValue = null;
        
        public void SetValues(string pLabelLocaKey, int pPoints)
        {
            txtPointsTitle.text = Localize.Text(pLabelLocaKey);
            txtPointsValue.text = Localize.Number(pPoints, 0);
        }
    }
}
