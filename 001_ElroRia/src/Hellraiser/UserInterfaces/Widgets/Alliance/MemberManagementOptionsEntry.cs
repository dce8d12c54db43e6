/*
 * One tappable option row: it shows the localized text for a label key and hands that key to the
 * MemberManagementOptionsWidget above it when tapped.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class MemberManagementOptionsEntry : MonoBehaviour
    {
        [SerializeField]
        private Button languageButton;
        [SerializeField]
        private TextMeshProUGUI languageField;
        private string labelKey;

        public void Init(string pLabelKey)
        {
            labelKey = pLabelKey;
            languageField.text = global::Core.Localization.Localize.Text(labelKey);
            languageButton.onClick.AddListener(OnClick);
        }

        private void OnDestroy()
        {
            languageButton.onClick.RemoveListener(OnClick);
        }

        /// <summary>
        /// Hands the option's label key to the options list that holds this entry.
        /// </summary>
        public void OnClick()
        {
            // GetComponentInParent searches upward from this object, so the entry must sit under
            // that widget when tapped, as AddField arranges.
            GetComponentInParent<MemberManagementOptionsWidget>().OnButtonClicked(labelKey);
        }
    }
}
