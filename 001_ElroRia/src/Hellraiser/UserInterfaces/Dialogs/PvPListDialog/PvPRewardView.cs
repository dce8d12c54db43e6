/*
 * Holds the value text field and the label text field for one reward slot.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    using TMPro;
    using UnityEngine;

    public class PvPRewardView : MonoBehaviour
    {
        [SerializeField]
        public TextMeshProUGUI ValueTextField;
        [SerializeField]
        public TextMeshProUGUI LabelTextField;
    }
}
