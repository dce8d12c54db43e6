using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common
{
    /// <summary>
    /// Simple scrit having 2 textfields, one for a name and one for a value.
    /// </summary>
    public class NameValueText : MonoBehaviour
    {
        public TextMeshProUGUI nameField;
        public TextMeshProUGUI valueField;

        /// <summary>
        /// Creates copies of both text fields under the same parents.
        /// </summary>
        public NameValueText Clone()
        {
            // The returned holder only carries references to the two new text copies. It is not
            // attached to any GameObject.
            NameValueText clonedNameValueText = new NameValueText();
            clonedNameValueText.nameField = Instantiate(nameField);
            // Passing false keeps the copy's local layout values instead of holding its world
            // position under the new parent.
            clonedNameValueText.nameField.transform.SetParent(nameField.transform.parent, false);
            clonedNameValueText.valueField = Instantiate(valueField);
            clonedNameValueText.valueField.transform.SetParent(valueField.transform.parent, false);
            return clonedNameValueText;
        }

        public void SetColor(Color color)
        {
            nameField.color = color;
            valueField.color = color;
        }

        /// <summary>
        /// Name alignment follows the value field: left beside a shown value, centred when the name
        /// stands alone.
        /// </summary>
        public void ShowValueAndLeftJustifyName()
        {
            valueField.gameObject.SetActive(true);
            nameField.alignment = TextAlignmentOptions.Left;
        }

        public void HideValueAndCenterJustifyName()
        {
            valueField.gameObject.SetActive(false);
            nameField.alignment = TextAlignmentOptions.Center;
        }
    }
}
