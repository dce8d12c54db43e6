/*
 * Fills one alliance member row with the player's name, a green or red online marker and a striped
 * background.
 */
using TMPro;
using UnityEngine.UI;
using ElroRia.Hellraiser.Account.VOs;
using UnityEngine;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class OnlineMemberEntry : UIListEntry
    {
        [SerializeField]
        private Image onlineIndicator;
        [SerializeField]
        private GameObject alternativeBackground;
        [SerializeField]
        private TextMeshProUGUI nameTextField;

        public void UpdateData(AllianceMemberVO member, int index)
        {
            nameTextField.text = member.PlayerName;
            // Odd indexes show the alternative background, so rows 1, 3 and 5 stand out from rows
            // 0, 2 and 4.
            alternativeBackground.SetActive(index % 2 == 1);
            onlineIndicator.color = member.IsOnline ? Color.green : Color.red;
        }
    }
}
