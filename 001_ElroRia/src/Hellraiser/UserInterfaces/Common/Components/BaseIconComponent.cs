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
    /// The parts every icon tile shares: the icon, its class marker and class icon, the stars, the
    /// level and fusion point fields, and a selection frame. Subclasses fill them from their data.
    /// </summary>
    public class BaseIconComponent : Widget
    {
        [SerializeField]
        protected Image iconImage;

        [SerializeField]
        protected Image classColorIcon;

        [SerializeField]
        protected Image classIconImage;

        [SerializeField]
        protected RectTransform starsGrid;

        [SerializeField]
        protected TextMeshProUGUI levelField;

        [SerializeField]
        protected TextMeshProUGUI fusionPointsField;

        [SerializeField]
        protected Image selectionFrame;

        [SerializeField]
        protected ClassInformationSO classInformation;

        private bool isSelected;

        public bool IsSelected => isSelected;

        /// <summary>
        /// A negative level hides the level field.
        /// </summary>
        public void SetLevel(int pLevel, int pMaxLevel)
        {
            levelField.gameObject.SetActive(pLevel >= 0);
            levelField.text = global::Core.Localization.Localize.Number(pLevel) + "/" + global::Core.Localization.Localize.Number(pMaxLevel);
        }

        /// <summary>
        /// Tints the class marker with the slot type's colour.
        /// </summary>
        public void SetClassType(EquipmentSlotType pSlotType)
        {
            classColorIcon.color = classInformation.GetColor(pSlotType);
        }

        /// <summary>
        /// Tints the class marker with the class's colour.
        /// </summary>
        public void SetClassType(EClassType pClassType)
        {
            classColorIcon.color = classInformation.GetColor(pClassType);
        }

        public virtual void SetSelection(bool pIsSelected)
        {
            isSelected = pIsSelected;
            selectionFrame.gameObject.SetActive(pIsSelected);
        }

        public void SetSelectionFrameColor(Color pColor)
        {
            selectionFrame.color = pColor;
        }
    }
}
