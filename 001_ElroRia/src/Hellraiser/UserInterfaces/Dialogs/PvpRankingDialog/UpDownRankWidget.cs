using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    /// <summary>
    /// Shows a rank change: an up arrow for a gain, a down arrow for a loss, and the size of the
    /// change. No change shows neither arrow and no number.
    /// </summary>
    public class UpDownRankWidget : Widget {
        [SerializeField] private GameObject upArrow;
        [SerializeField] private GameObject downArrow;
        [SerializeField] private TextMeshProUGUI txtAmount;

        public void SetAmount (int pAmount)
        {
            upArrow.SetActive(pAmount > 0);
            downArrow.SetActive(pAmount < 0);
            txtAmount.text = pAmount == 0 ? string.Empty : global::Core.Localization.Localize.Number(Mathf.Abs(pAmount), 0);
        }
    }
}
