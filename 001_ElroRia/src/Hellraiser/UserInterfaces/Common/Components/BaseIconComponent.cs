using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// The common parts of an icon tile: the picture, the class marker and its colour, the stars,
    /// the level, the fusion points and a selection frame. Subclasses fill them from their data.
    /// </summary>
    public abstract class BaseIconComponent : MonoBehaviour
    {
        [SerializeField]
        protected Image iconImage;

        [SerializeField]
        protected Image classIconImage;

        [SerializeField]
        protected Image classColorIcon;

        [SerializeField]
        protected Transform starsGrid;

        [SerializeField]
        protected TextMeshProUGUI levelField;

        [SerializeField]
        protected TextMeshProUGUI fusionPointsField;

        [SerializeField]
        protected Image selectionFrame;

        [SerializeField]
        protected ClassInformationSO classInformation;

        /// <summary>
        /// Shows the level against its maximum; a negative level hides the field.
        /// </summary>
        public void SetLevel(int pLevel, int pMaxLevel)
        {
            levelField.gameObject.SetActive(pLevel >= 0);
            levelField.text = pLevel + "/" + pMaxLevel;
        }

        /// <summary>
        /// Tints the class marker with the slot type's colour.
        /// </summary>
        public void SetClassType(EquipmentSlotType pSlotType)
        {
            classColorIcon.color = classInformation.GetColor(pSlotType);
        }

        public void SetSelection(bool pIsSelected)
        {
            selectionFrame.gameObject.SetActive(pIsSelected);
        }

        public void SetSelectionFrameColor(Color pColor)
        {
            selectionFrame.color = pColor;
        }
    }
}
