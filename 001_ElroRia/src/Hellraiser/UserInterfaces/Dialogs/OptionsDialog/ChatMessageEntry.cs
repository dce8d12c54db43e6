/*
 * Fills one chat row with its message, sender and date strings. Each text is set only when that
 * field has been assigned in the inspector, so a row prefab may leave any of the three out.
 */
using UnityEngine;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class ChatMessageEntry : MonoBehaviour
    {
        [SerializeField]
        TextMeshProUGUI messageTxt;
        [SerializeField]
        TextMeshProUGUI senderTxt;
        [SerializeField]
        TextMeshProUGUI dateTxt;

        public void Init(string pMessage, string pSender, string pDate)
        {
            if(messageTxt != null)
            {
                messageTxt.text = pMessage;
            }

            if(senderTxt != null)
            {
                senderTxt.text = pSender;
            }

            if(dateTxt != null)
            {
                dateTxt.text = pDate;
            }
        }
    }
}
