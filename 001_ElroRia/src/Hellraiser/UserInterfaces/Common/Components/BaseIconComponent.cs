using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// The parts every icon tile shares: the picture, the class (or slot type) marker and colour,
    /// the stars, the level and the selection frame.
    /// </summary>
    public class BaseIconComponent : Widget
    {
        [SerializeField]
        protected Image iconImage;

        [SerializeField]
        protected Image classIconImage;

        [SerializeField]
        protected Image classColorIcon;

        [SerializeField]
        protected RectTransform starsGrid;

        [SerializeField]
        protected TextMeshProUGUI levelText;

        [SerializeField]
        protected TextMeshProUGUI fusionPointsField;

        [SerializeField]
        protected Image selectionFrame;

        [SerializeField]
        protected ClassInformationSO classInformation;

        public bool IsSelected { get; private set; }

        public virtual void SetSelection(bool isSelected)
        {
            IsSelected = isSelected;
            selectionFrame.gameObject.SetActive(isSelected);
        }

        public void SetSelectionFrameColor(Color pColor)
        {
            selectionFrame.color = pColor;
        }

        /// <summary>
        /// Shows the level against its maximum. A negative level hides the text.
        /// </summary>
        public void SetLevel(int pLevel, int pMaxLevel)
        {
            levelText.gameObject.SetActive(pLevel >= 0);
            levelText.text = string.Format("{0}/{1}", pLevel, pMaxLevel);
        }

        public void SetClassType(EClassType pClassType)
        {
            classIconImage.sprite = classInformation.GetClassIcon(pClassType);
            classColorIcon.color = classInformation.GetColor(pClassType);
        }

        public void SetClassType(EquipmentSlotType pSlotType)
        {
            classIconImage.sprite = classInformation.GetEquipmentSlotIcon(pSlotType);
            classColorIcon.color = classInformation.GetColor(pSlotType);
        }
    }
}
